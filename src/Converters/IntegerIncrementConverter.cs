/*
 * Adds one to a bound integer for display, turning a zero-based 0 into 1; converting back always
 * throws.
 */
using System;
using System.Windows.Data;

namespace VirtualTourViewer
{
    /// <summary>
    /// Converter that returns the passed integer plus one
    /// </summary>
    public sealed class IntegerIncrementConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value that is not a boxed int makes the cast throw.
            return (int)value + 1;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
