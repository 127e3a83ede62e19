/*
 * Multi-binding converter that shows an element only when both of its two boolean inputs are
 * false.
 */
namespace VirtualTourViewer
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    public sealed class CollapseWhenAnyTrueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // An unresolved binding in either slot collapses the element. A null or non-bool value
            // throws on the cast below.
            if (values[0] == DependencyProperty.UnsetValue || values[1] == DependencyProperty.UnsetValue)
            {
                return Visibility.Collapsed;
            }
            return (bool)values[0] || (bool)values[1] ? Visibility.Collapsed : Visibility.Visible;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
