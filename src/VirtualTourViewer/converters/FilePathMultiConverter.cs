/*
 * Fills a format string from the first binding with the value from the second.
 */
namespace VirtualTourViewer
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    public sealed class FilePathMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Example: "{0}.jpg" with 12 gives "12.jpg". A null format throws
            // ArgumentNullException.
            return string.Format((string)values[0], values[1]);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
