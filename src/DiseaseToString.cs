/*
 * Converts a collection of RecipleDisease entries into one display string for a WPF binding. The
 * converter parameter is parsed as a boolean and picks the entries whose CanEat matches it. Their
 * names are joined with a full-width comma, and converting back is not supported.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Data;

namespace RecipleModule
{
    public class DiseaseToString : IValueConverter
    {
        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool canEat;
            string tempCanEat = parameter as string;
            // A missing or unparsable parameter leaves canEat false, so in that case the entries
            // with CanEat false are the ones listed.
            bool.TryParse(tempCanEat, out canEat);
            string result = string.Empty;
            Collection<RecipleDisease> eat = value as Collection<RecipleDisease>;
            if (eat!=null&&eat.Count>0)
            {
                foreach (RecipleDisease disease in eat)
                {
                    if (disease.CanEat == canEat)
                    {
                        result += disease.DiseaseName + "，";
                    }
                }
                // Every matched name is followed by a separator, so the last one is trimmed off.
                // For example, A and B build "A，B，", which becomes "A，B".
                result = result.TrimEnd(new char[] { '，' });
            }
            // Null input, an empty collection and a collection with no matches all end here and
            // show padded placeholder text instead of a blank.
            if (string.IsNullOrEmpty(result))
            {
                result = "  无  ";
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
