/*
 * Builds a tag string of the form id-name from a bound name and an integer id passed as the
 * converter parameter. It works only one way, from source to target.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Data;

namespace RecipleModule
{
    public class NameAndIdToTagConverter:IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            StringBuilder tagBuilder = new StringBuilder();
            string name = value as string;
            if (name != null)
            {
                // The parameter must be a boxed int, or the unboxing cast throws; null also
                // throws. With parameter 7 and value "Soup" the result is "7-Soup".
                int id = (int)parameter;
                tagBuilder.Append(id.ToString());
                tagBuilder.Append("-");
                tagBuilder.Append(name);
            }
            // A value that is not a string yields an empty string.
            return tagBuilder.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
