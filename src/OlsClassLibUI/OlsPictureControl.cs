namespace OlsClassLib.OlsClassLibUI
{
    using System;
    using System.Windows.Controls;
    using System.Windows.Media;
    using OlsClassLib.OlsClassLibCore;

    /// <summary>
    /// Shows an image that can be zoomed, fitted to the control or shown at its actual size.
    /// </summary>
    public class OlsPictureControl : ScrollViewer
    {
        private const double ZoomStep = 1.25d;
        private readonly Image image = new Image { Stretch = Stretch.None };
        private readonly ScaleTransform scale = new ScaleTransform();
        private OlsImage source;
        private bool isFitted = true;

        public OlsPictureControl()
        {
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            Focusable = false; // a click goes on to the button or gallery that holds the picture, and the keys stay theirs
            image.LayoutTransform = scale;
            Content = image;
            SizeChanged += delegate
            {
                if (isFitted)
                {
                    FitToWindow();
                }
            };
        }

        public OlsImage Source
        {
            get
            {
                return source;
            }
            set
            {
                source = value;
                image.Source = value.Image;
                FitToWindow();
            }
        }

        public void ZoomIn()
        {
            SetZoom(scale.ScaleX * ZoomStep);
        }

        public void ZoomOut()
        {
            SetZoom(scale.ScaleX / ZoomStep);
        }

        public void ShowActualSize()
        {
            SetZoom(1d);
        }

        /// <summary>
        /// Scales the image to fit the control, and keeps it fitted as the control's size changes.
        /// </summary>
        public void FitToWindow()
        {
            if (source != null && ActualWidth > 0d && ActualHeight > 0d)
            {
                SetZoom(Math.Min(ActualWidth / source.Image.Width, ActualHeight / source.Image.Height));
            }
            isFitted = true;
        }

        private void SetZoom(double zoom)
        {
            isFitted = false;
            scale.ScaleX = zoom;
            scale.ScaleY = zoom;
        }
    }
}
