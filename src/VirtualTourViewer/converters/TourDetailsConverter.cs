/*
 * Turns a TourLink into a new element tree: a bold, centered, white title above a row of prefix
 * text, icon and suffix text. Any other value, null included, gives null. A new panel is built on
 * every call, so no two bindings share elements.
 */
namespace VirtualTourViewer
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;

    /// <summary>
    /// Builds a small panel that shows a tour link's title, texts and image.
    /// </summary>
    public sealed class TourDetailsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            TourLink link = value as TourLink;
            if (link == null)
            {
                return null;
            }

            StackPanel panel = new StackPanel { Orientation = Orientation.Vertical };

            TextBlock title = new TextBlock
            {
                Text = link.Title,
                FontWeight = FontWeights.Bold,
                FontSize = 21d,
                HorizontalAlignment = HorizontalAlignment.Center,
                Foreground = Brushes.White
            };
            panel.Children.Add(title);

            StackPanel row = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(row);

            // The 5-unit margins on the prefix and suffix set the gap on each side of the icon.
            TextBlock prefix = new TextBlock
            {
                Text = link.Prefix,
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(0d, 0d, 5d, 0d)
            };
            row.Children.Add(prefix);

            Image icon = new Image();
            // The icon passes through NonPlaceholderImageConverter, so the tour's placeholder
            // image becomes an empty image. A result that is not an ImageSource also leaves Source
            // null.
            NonPlaceholderImageConverter imageConverter = new NonPlaceholderImageConverter();
            icon.Source = imageConverter.Convert(link.Icon, null, null, null) as ImageSource;
            row.Children.Add(icon);

            TextBlock suffix = new TextBlock
            {
                Text = link.Suffix,
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(5d, 0d, 0d, 0d)
            };
            row.Children.Add(suffix);

            return panel;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
