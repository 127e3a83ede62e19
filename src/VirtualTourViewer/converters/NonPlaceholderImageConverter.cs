/*
 * Value converter that compares each value with one entry of the current tour's image table and
 * returns null for that entry.
 */
namespace VirtualTourViewer
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using TourObjects;

    /// <summary>
    /// Hides the tour's placeholder image by returning null for it.
    /// </summary>
    public sealed class NonPlaceholderImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The table is looked up on every call, so the result follows whichever tour is
            // current.
            object placeholder = Tour.Current.GetImages()[StringDecoder.Decode("\u000F")];
            // The comparison is by reference, so an equal but separate image object passes through
            // unchanged.
            if (value != placeholder)
            {
                return value;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
