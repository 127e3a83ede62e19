/*
 * Chooses an image from one, two or three bound values, treating null or an unset value in the
 * first slot as missing.
 */
namespace VirtualTourViewer.converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Picks the startup image: the first value if set, otherwise the fallback.
    /// </summary>
    public sealed class StartupImageSourceConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A single value is returned as it is, even when unset.
            if (values.Length == 1)
            {
                return values[0];
            }
            // With three values the first acts only as a switch: if set, values[1] is returned,
            // and if missing, values[2]. Example: {logo, A, B} gives A; {null, A, B} gives B.
            if (values.Length == 3)
            {
                if (values[0] == DependencyProperty.UnsetValue || values[0] == null)
                {
                    return values[2];
                }
                return values[1];
            }
            // With two values the first wins when it is set; otherwise the second is returned.
            if (values.Length == 2)
            {
                if (values[0] == DependencyProperty.UnsetValue || values[0] == null)
                {
                    return values[1];
                }
                return values[0];
            }
            // Zero values, or four or more, give null.
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
