/*
 * Plays a video file on a surface with a control overlay that the base class hides when the mouse
 * is idle. Setting Filename starts a new file, and ComputeFitSize shows the player, starts it and
 * takes focus. Space shows the controls and toggles play and pause. Closing hides and pauses the
 * player, but only inside a CategoryPage whose panoramas are not still loading.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using TourObjects;

namespace VirtualTourViewer
{
    public sealed partial class VideoPlayerControl : ControlsOverlayBase
    {
        public static readonly DependencyProperty FilenameProperty = DependencyProperty.Register("Filename", typeof(string), typeof(VideoPlayerControl), new PropertyMetadata(null, OnFilenameChanged));
        /// <summary>
        /// Last file passed to PlayFile; ClosePlayer leaves it set.
        /// </summary>
        private string currFile = null;

        public VideoPlayerControl()
        {
            InitializeComponent();
        }

        public string Filename
        {
            get { return (string)GetValue(FilenameProperty); }
            set { SetValue(FilenameProperty, value); }
        }

        static private void OnFilenameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((VideoPlayerControl)d).OnFilenameChanged(e);
        }

        /// <summary>
        /// method to play the filename
        /// </summary>
        /// <param name="e"></param>
        protected void OnFilenameChanged(DependencyPropertyChangedEventArgs e)
        {
            // Null and the file already started are ignored: after a.wmv, then null, then a.wmv
            // again, PlayFile runs just once.
            if (this.Filename == this.currFile || this.Filename == null)
                return;

            // Set Mediaplayer
            this.videoSurface.PlayFile(this.Filename);

            this.currFile = this.Filename;
        }

        /// <summary>
        /// close
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            ClosePlayer(true);
        }

        /// <summary>
        /// method to close the player
        /// </summary>
        /// <param name="registerHandler"></param>
        private void ClosePlayer(bool registerHandler)
        {
            CategoryPage page = VisualTreeHelpers.FindAncestor<CategoryPage>(this);
            // Without a CategoryPage ancestor the player stays visible and keeps playing.
            if (page == null)
                return;

            if (page.CollectionObject.GetPanoramas().IsLoading())
            {
                // While panoramas are loading, the hint panel shows a message and the player stays
                // open.
                this.hintPanel.ShowMessage(StringDecoder.Decode("jQ^]SZ\u001FKP\u001F[PHQSP^[\u001FO^QPM^R^\u0011\u001F\u001FoSZ^LZ\u001F\\WZ\\T\u001FFPJM\u001FVQKZMQZK\u001F\\PQQZ\\KVPQ\u0011"));
                return;
            }

            if (registerHandler)
            {
                // With registerHandler true, as from the close button, the page's SetPanoramas is
                // subscribed to the panorama collection before the player hides.
                page.CollectionObject.GetPanoramas().Subscribe(new CollectionChangedHandler(page.SetPanoramas));
            }

            // hide player
            this.Visibility = Visibility.Collapsed;
            this.videoSurface.PlayPause(false);
        }

        /// <summary>
        /// when a key is pressed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                // Display controls
                this.ShowControls();

                // Other keys pass through untouched; Space flips the current playing state.
                this.videoSurface.PlayPause(!this.videoSurface.IsPlaying);
            }
        }

        override protected FrameworkElement ControlsElement
        {
            get { return controlsGrid; }
        }

        internal override FrameworkElement HostElement
        {
            get { return videoSurface; }
        }

        public override Size ComputeFitSize()
        {
            this.Visibility = Visibility.Visible;
            this.videoSurface.PlayPause(true);
            // Taking focus lets key presses such as Space reach the player; the size returned is
            // zero by zero.
            Focus();
            return default(Size);
        }
    }
}
