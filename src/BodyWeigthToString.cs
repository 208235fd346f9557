/*
 * Formats a double body weight for display with two decimals and a kilogram suffix, and converting
 * back throws NotSupportedException.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace RecipleModule
{
    public class BodyWeigthToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // value must be a boxed double or the cast throws. "#.00" drops a lone leading zero,
            // so 65.5 gives "65.50" but 0.5 gives ".50".
            return  ((double)value).ToString("#.00") + "千克";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
