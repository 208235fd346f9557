/*
 * Converts a boxed int that holds a Labor value into display text for light, moderate or heavy
 * physical labor, and the reverse conversion is not supported.
 */
using System;
using System.Text;

using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace RecipleModule
{
    public class LaborToString : IValueConverter
    {

        #region IValueConverter 成员

        /// <summary>
        /// Convert is implemented explicitly, so it can be reached only through an IValueConverter
        /// reference, which is how WPF bindings call it.
        /// </summary>
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            String laborStr = String.Empty;
            int laborIndex = (int)value;
            Labor labor = (Labor)laborIndex;
            switch (labor)
            {
                case Labor.Light_Labor:
                    laborStr = "轻度体力劳动";
                    break;
                case Labor.Middle_Labor:
                    laborStr = "中度体力劳动";
                    break;
                case Labor.High_Labor:
                    laborStr = "重度体力劳动";
                    break;
            }

            // A number outside the three handled Labor members, such as 7, falls through the
            // switch and returns an empty string.
            return laborStr;
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
