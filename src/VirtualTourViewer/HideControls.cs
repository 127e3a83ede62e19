using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace VirtualTourViewer
{
    /// <summary>
    /// Encapsulation of logic for hiding the controls
    /// when the mouse has been idle.
    /// </summary>
    public abstract partial class ControlsOverlayBase : HostControl
    {
        /// <summary>
        /// This is the user's choice. It defaults to true, so the controls start visible.
        /// </summary>
        public static readonly DependencyProperty IsDisplayingControlsProperty = DependencyProperty.Register("IsDisplayingControls", typeof(bool), typeof(ControlsOverlayBase), new PropertyMetadata(true, OnIsDisplayingControlsChanged));

        /// <summary>
        /// The idle timer drives this value. It also defaults to true.
        /// </summary>
        public static readonly DependencyProperty InternalShowingControlsProperty =
            DependencyProperty.Register("InternalShowingControls", typeof(bool), typeof(ControlsOverlayBase), new PropertyMetadata(true, OnInternalShowingControlsChanged));

        private DispatcherTimer hideControlTimer = new DispatcherTimer();
        private bool hasMouseMoved;
        private Point lastMouseMovePoint;

        /// <summary>
        /// Gets or sets whether the user is currently displaying the controls
        /// </summary>
        public bool IsDisplayingControls
        {
            get { return (bool)GetValue(IsDisplayingControlsProperty); }
            set { SetValue(IsDisplayingControlsProperty, value); }
        }

        /// <summary>
        /// callback when the user changes the display settings
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        static private void OnIsDisplayingControlsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ControlsOverlayBase)d).OnIsDisplayingControlsChanged(e);
        }

        /// <summary>
        /// local callback when the user changes the display settings
        /// </summary>
        /// <param name="e"></param>
        virtual protected void OnIsDisplayingControlsChanged(DependencyPropertyChangedEventArgs e)
        {
            HideControlPanel();
        }

        /// <summary>
        /// Internal showing/hide controls
        /// Bound to the visibility properties
        /// </summary>
        public bool InternalShowingControls
        {
            get { return (bool)GetValue(InternalShowingControlsProperty); }
            set { SetValue(InternalShowingControlsProperty, value); }
        }

        protected abstract FrameworkElement ControlsElement
        {
            get;
        }
        /// <summary>
        /// internal callback when if the controls should be hidden or shown
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        static private void OnInternalShowingControlsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ControlsOverlayBase)d).OnInternalShowingControlsChanged(e);
        }

        /// <summary>
        /// method to handle when the local controls are hidden or shown
        /// </summary>
        /// <param name="e"></param>
        virtual protected void OnInternalShowingControlsChanged(DependencyPropertyChangedEventArgs e)
        {
            HideControlPanel();
        }

        /// <summary>
        /// method to show or hide the controls
        /// </summary>
        private void HideControlPanel()
        {
            // The controls show only when the user wants them and the idle timer has not hidden
            // them. Either flag set to false collapses them.
            Visibility visibility = Visibility.Collapsed;

            // Must both be true
            if (IsDisplayingControls && InternalShowingControls)
            {
                visibility = Visibility.Visible;
            }

            ControlsElement.Visibility = visibility;
        }

        /// <summary>
        /// Handler for mouse movement over the control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BaseControl_MouseMove(object sender, RoutedEventArgs e)
        {
            TrackMouseMovement();
        }

        /// <summary>
        /// timer event to hide the panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void hideControlTimer_Tick(object sender, EventArgs e)
        {
            // If the user has turned the controls off, there is nothing left to hide, so the timer
            // stops for good.
            if (!IsDisplayingControls)
            {
                hideControlTimer.Stop();
                return;
            }
                // The point was taken relative to ControlsElement, so it can be hit-tested against
                // it directly.
                HitTestResult test = VisualTreeHelper.HitTest(ControlsElement, this.lastMouseMovePoint);
                // While the mouse rests over the controls they stay shown, and the timer keeps
                // running to check again on the next tick.
                if (test != null && test.VisualHit != null)
                    return;

                this.InternalShowingControls = false;
                hideControlTimer.Stop();
        }

        /// <summary>
        /// Shows the controls and restarts the hide timer
        /// </summary>
        protected void ShowControls()
        {
            // Mouse moves do nothing while the user has the controls turned off.
            if (!IsDisplayingControls)
                return;

            // Showing the controls and starting the 3-second timer go together, so shown controls
            // always have a pending hide.
            this.InternalShowingControls = true;
            hideControlTimer.Start();
        }
    }
}
