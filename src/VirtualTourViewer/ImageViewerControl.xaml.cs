/*
 * Loads an image from a file name into an inner picture control and routes the zoom, fit and
 * actual-size commands to it. Setting Filename loads the file into Source. A change to Source
 * pushes the image into the picture control and, when this viewer shows its collection's start
 * item inside a CategoryPage, into that page's background as well. Measure and arrange sizes come
 * from GetContentSize, while ComputeFitSize and ResetView switch clipping and canvas position
 * between fitted and normal layouts.
 */
namespace VirtualTourViewer
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using OlsClassLib.OlsClassLibCore;

    /// <summary>
    /// Shows a single image that can be zoomed, fitted or shown at its actual size.
    /// </summary>
    public sealed partial class ImageViewerControl : ControlsOverlayBase
    {
        /// <summary>
        /// A change to Filename triggers a load. The default is null, so nothing loads until a name
        /// is set.
        /// </summary>
        public static readonly DependencyProperty FilenameProperty =
            DependencyProperty.Register("Filename", typeof(string), typeof(ImageViewerControl),
            new PropertyMetadata(null, OnFilenameChanged));

        /// <summary>
        /// AffectsMeasure makes each new image trigger a fresh measure pass.
        /// </summary>
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(OlsImage), typeof(ImageViewerControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure, OnSourceChanged));

        /// <summary>
        /// Name of the file last loaded by HandleFilenameChanged; it is used to skip reloading the
        /// same file.
        /// </summary>
        private string loadedFilename;

        public ImageViewerControl()
        {
            InitializeComponent();

            // Each binding forwards one window-level command to the matching picture control
            // action.
            ActionBindings = new CommandBindingCollection
            {
                new CommandBinding(MainWindow.ZoomInCommand, OnZoomIn),
                new CommandBinding(MainWindow.ZoomOutCommand, OnZoomOut),
                new CommandBinding(MainWindow.BestFitCommand, OnBestFit),
                new CommandBinding(MainWindow.ActualSizeCommand, OnActualSize)
            };
        }

        public string Filename
        {
            get { return (string)GetValue(FilenameProperty); }
            set { SetValue(FilenameProperty, value); }
        }

        public OlsImage Source
        {
            get { return (OlsImage)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        private static void OnFilenameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ImageViewerControl)d).HandleFilenameChanged(e);
        }

        private void HandleFilenameChanged(DependencyPropertyChangedEventArgs e)
        {
            // Setting Filename to the name already loaded, or to null, keeps the current image.
            // Clearing Filename therefore does not clear Source.
            if (Filename == loadedFilename || Filename == null)
            {
                return;
            }

            // Assigning Source runs HandleSourceChanged before loadedFilename is updated. If Load
            // throws, loadedFilename keeps its previous value.
            Source = OlsImage.Load(Filename);
            loadedFilename = Filename;
        }

        private static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ImageViewerControl)d).HandleSourceChanged(e);
        }

        private void HandleSourceChanged(DependencyPropertyChangedEventArgs e)
        {
            pictureControl.Source = Source;
            CategoryPage page = VisualTreeHelpers.FindAncestor<CategoryPage>(this);
            ItemDataContext item = DataContext as ItemDataContext;
            // Only the collection's start item sets the page background, and ReferenceEquals
            // demands the same object, not an equal one. Other items on the same page leave the
            // background as it is.
            if (page != null && item != null && ReferenceEquals(item.CollectionObject.GetStartItem(), item))
            {
                page.BackgroundImage = Source.Image;
            }
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            // Arrangement uses the size GetContentSize computes from the offered bounds, matching
            // what MeasureOverride reports.
            Size size = GetContentSize(arrangeBounds);
            return base.ArrangeOverride(size);
        }

        protected override Size MeasureOverride(Size constraint)
        {
            return GetContentSize(constraint);
        }

        protected override FrameworkElement ControlsElement
        {
            get { return rootGrid; }
        }

        internal override FrameworkElement HostElement
        {
            get { return pictureControl; }
        }

        public override Size ComputeFitSize()
        {
            // Clipping is turned off and the picture is moved to the canvas origin before the fit
            // layout runs. The method then returns an empty 0 by 0 size instead of a measured one.
            imageCanvas.ClipToBounds = false;
            Canvas.SetLeft(pictureControl, 0d);
            Canvas.SetTop(pictureControl, 0d);
            ApplyFitLayout();
            return default(Size);
        }

        public override void ResetView()
        {
            // Reverses ComputeFitSize: clipping returns, the picture is fitted, the layout is
            // restored, and a measure pass at the current actual size applies it.
            imageCanvas.ClipToBounds = true;
            pictureControl.FitToWindow();
            RestoreLayout();
            Measure(new Size(ActualWidth, ActualHeight));
        }

        public override void ReleaseResources()
        {
            // Forces a garbage collection before the base class releases its own resources.
            GC.Collect();
            base.ReleaseResources();
        }

        private void OnActualSize(object sender, ExecutedRoutedEventArgs e)
        {
            pictureControl.ShowActualSize();
        }

        private void OnBestFit(object sender, ExecutedRoutedEventArgs e)
        {
            pictureControl.FitToWindow();
        }

        private void OnZoomOut(object sender, ExecutedRoutedEventArgs e)
        {
            pictureControl.ZoomOut();
        }

        private void OnZoomIn(object sender, ExecutedRoutedEventArgs e)
        {
            pictureControl.ZoomIn();
        }
    }
}
