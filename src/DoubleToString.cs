/*
 * One-way WPF binding converter that shows a double with exactly two decimals.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace RecipleModule
{
    public class DoubleToString:IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed double, or the cast throws.
            double temp = (double)value;
            // The format uses the current thread culture, not the culture argument; 3.14159 gives
            // "3.14", and 0.5 gives ".50" because "#" drops a leading zero.
            string result = temp.ToString("#.00");
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
