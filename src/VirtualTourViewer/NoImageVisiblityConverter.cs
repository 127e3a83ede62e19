/*
 * Multi-binding converter that decides whether a "no image" element shows, with values[0] as the
 * bound item and values[1] as its image.
 */
namespace VirtualTourViewer
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Shows the "no image" element only for visible items that have no image.
    /// </summary>
    public sealed class NoImageVisiblityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Checks run in order, and a missing or hidden item collapses before the image is
            // looked at. Example: a TourXmlItems with Height 0 collapses even when values[1] is
            // null.
            if (values[0] == null)
            {
                return Visibility.Collapsed;
            }
            if (values[0] is TourXmlItems && (values[0] as TourXmlItems).Height == 0d)
            {
                return Visibility.Collapsed;
            }
            // For a HotspotElement, the result of HotspotExtensions.GetHeight is compared with
            // Collapsed.
            if (values[0] is HotspotElement && HotspotExtensions.GetHeight(values[0] as HotspotElement) == Visibility.Collapsed)
            {
                return Visibility.Collapsed;
            }
            // Only an item that passed every check and has a null second value shows the element.
            // An array with fewer than two values throws at this point.
            return values[1] == null ? Visibility.Visible : Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
