/*
 * A binding converter that shows an element only when a bound count is zero; any other count gives
 * Collapsed, so the element takes no layout space.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace RecipleModule
{
    public class ZeroToVisibility : IValueConverter
    {
        public object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            Visibility v = Visibility.Hidden;
            // The unboxing cast needs a boxed int; null or any other numeric type throws.
            int count = (int)value;
            if (count == 0)
            {
                v = Visibility.Visible;

            }
            else
            {
                v = Visibility.Collapsed;
            }
            return v;
        }

        public object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // Binding.DoNothing leaves the source unchanged.
            return Binding.DoNothing;
        }
    }
}
