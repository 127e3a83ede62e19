using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace VirtualTourViewer
{
    /// <summary>
    /// Base of the controls that a category page's tab hosts and expands:
    /// while expanded, its action bindings reach the main window's commands.
    /// </summary>
    public abstract class HostControl : UserControl
    {
        protected HostControl()
        {
            ActionBindings = new CommandBindingCollection();
            // Commands registered by an expanded control are unregistered when it leaves the tree.
            Unloaded += delegate { ReleaseResources(); };
        }

        /// <summary>
        /// Gets or sets the commands that the control handles while it is expanded.
        /// </summary>
        public CommandBindingCollection ActionBindings { get; protected set; }

        /// <summary>
        /// Gets the element that shows the content.
        /// </summary>
        internal abstract FrameworkElement HostElement { get; }

        /// <summary>
        /// Called once the control is expanded.
        /// </summary>
        public abstract Size ComputeFitSize();

        /// <summary>
        /// Called once the control is back in its tab.
        /// </summary>
        public virtual void ResetView()
        {
            RestoreLayout();
        }

        public virtual void ReleaseResources()
        {
            // This also runs on Unloaded, whether or not the control was expanded.
            AppHost.Current.UnregisterBindings(ActionBindings);
        }

        /// <summary>
        /// Measures the content to fill the space given, and returns that space.
        /// </summary>
        protected Size GetContentSize(Size available)
        {
            // Width and Height cannot be set to infinity, so an unbounded side becomes 0.
            Size size = new Size(double.IsInfinity(available.Width) ? 0d : available.Width, double.IsInfinity(available.Height) ? 0d : available.Height);
            HostElement.Width = size.Width;
            HostElement.Height = size.Height;
            // Measures the children at the chosen size. The size itself is returned, not the
            // children's desired size, so the control claims all of the space.
            base.MeasureOverride(size);
            return size;
        }

        protected void ApplyFitLayout()
        {
            // From here the main window routes the control's commands to it until RestoreLayout or
            // unload.
            AppHost.Current.RegisterBindings(ActionBindings);
            InvalidateMeasure();
        }

        protected void RestoreLayout()
        {
            AppHost.Current.UnregisterBindings(ActionBindings);
        }
    }

    public abstract partial class ControlsOverlayBase
    {
        protected ControlsOverlayBase()
        {
            // The controls hide after 3 seconds without a mouse move, unless the mouse is over
            // them.
            hideControlTimer.Interval = TimeSpan.FromSeconds(3d);
            hideControlTimer.Tick += hideControlTimer_Tick;
            MouseMove += BaseControl_MouseMove;
        }

        /// <summary>
        /// Keeps the mouse position and shows the controls.
        /// </summary>
        private void TrackMouseMovement()
        {
            // Taken relative to ControlsElement, because the hide timer hit-tests the controls at
            // this point.
            lastMouseMovePoint = Mouse.GetPosition(ControlsElement);
            ShowControls();
        }
    }
}
