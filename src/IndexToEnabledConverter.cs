/*
 * Turns a numeric binding value, such as a list's selected index, into a flag for enabling a
 * control.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Microsoft.VisualBasic.CompilerServices;

namespace DWIN_DevTools
{
    public class IndexToEnabledConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, global::System.Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return false;
            }
            else if (Conversions.ToInteger(value) > -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public object ConvertBack(object value, global::System.Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
