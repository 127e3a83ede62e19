using System;
using System.Windows.Data;
using OlsClassLib.OlsClassLibCore;

namespace VirtualTourViewer
{
    /// <summary>
    /// When passed an image file name this converter returns the image
    /// </summary>
    public sealed class ImageConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // If null then return null
            if (!(value is string))
                return null;

            // If we have an image then return it
            return OlsImage.Load((string)value).Image;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
