/*
 * Slide show window that drives a tour player from keys, mouse presses and menu items. A controls
 * grid appears only while the viewer is in use: key presses and mouse moves show it and start a
 * three-second timer. Each tick hides the grid unless the last recorded mouse point lies over it.
 * Display size choices are written into the shared settings object and reflected in three check
 * marks.
 */
namespace VirtualTourViewer
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Automation.Provider;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;

    /// <summary>
    /// Full screen slide show window whose controls hide when the mouse is not over them.
    /// </summary>
    public sealed partial class TourViewerWindow : Window
    {
        /// <summary>
        /// Started by ShowControls and stopped by its own tick once the grid is hidden, so it runs
        /// only while the controls are shown.
        /// </summary>
        private DispatcherTimer hideTimer;
        private bool isActive;
        /// <summary>
        /// Position relative to controlsGrid. Only mouse moves update it; key presses leave it
        /// unchanged.
        /// </summary>
        private Point lastMousePosition;
        private readonly ViewerSettingsContext viewModel;

        public TourViewerWindow(ButtonLayout settings, List<MenuEntry> files)
        {
            InitializeComponent();
            hideTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(3d) };
            hideTimer.Tick += OnHideTimerTick;
            viewModel = new ViewerSettingsContext(settings, files);
            // Sets the size check marks from the incoming settings before they become the data
            // context.
            UpdateSizeChecks();
            DataContext = viewModel;
            tourPlayer.SetStatusText(App.FindResourceString(StringDecoder.Decode("lKMVQXsP^[VQXvR^XZ")));
        }

        private void OnHideTimerTick(object sender, EventArgs e)
        {
            // Hit test at the last mouse point. While the pointer rests on any visual of the grid,
            // the grid stays, the timer keeps running, and the test repeats on each tick.
            HitTestResult hit = VisualTreeHelper.HitTest(controlsGrid, lastMousePosition);
            if (hit != null && hit.VisualHit != null)
            {
                return;
            }

            controlsGrid.Visibility = Visibility.Collapsed;
            hideTimer.Stop();
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Escape closes the window, and so does Alt+X. With Alt held, WPF reports the key as
            // Key.System and puts the real key in SystemKey, so both forms are checked.
            if (e.Key == Key.Escape
                || (e.Key == Key.X || e.Key == Key.System && e.SystemKey == Key.X) && (Keyboard.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt)
            {
                Close();
                return;
            }

            if (e.Key == Key.Space)
            {
                ShowControls();
                // Space toggles between play and pause and also reveals the controls.
                tourPlayer.IsPlaying = !tourPlayer.IsPlaying;
                e.Handled = true;
                return;
            }

            // Left and Right select a button. Any other key is left unhandled so normal processing
            // continues.
            Button button = null;
            if (e.Key == Key.Left)
            {
                button = previousButton;
            }
            if (e.Key == Key.Right)
            {
                button = nextButton;
            }
            if (button == null)
            {
                return;
            }

            ShowControls();
            // Invoking through the automation peer raises the button's Click and runs its command
            // as a real click would.
            ButtonAutomationPeer peer = new ButtonAutomationPeer(button);
            IInvokeProvider invoker = peer.GetPattern(PatternInterface.Invoke) as IInvokeProvider;
            invoker.Invoke();
            e.Handled = true;
        }

        private void ShowControls()
        {
            controlsGrid.Visibility = Visibility.Visible;
            hideTimer.Start();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // The point is recorded before showing the grid, so the next tick tests the newest
            // position.
            lastMousePosition = e.GetPosition(controlsGrid);
            ShowControls();
        }

        private void OnPreviousClicked(object sender, RoutedEventArgs e)
        {
            tourPlayer.Previous();
        }

        private void OnNextClicked(object sender, RoutedEventArgs e)
        {
            tourPlayer.Next();
        }

        private void OnFullscreenToggled(object sender, RoutedEventArgs e)
        {
            bool fullscreen = ((ToggleButton)sender).IsChecked == true;
            // Checked means a borderless, maximized window; unchecked restores a bordered window
            // at normal size.
            WindowStyle = fullscreen ? WindowStyle.None : WindowStyle.SingleBorderWindow;
            WindowState = fullscreen ? WindowState.Maximized : WindowState.Normal;
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            // Every mouse press on the window goes to the player.
            tourPlayer.HandleClick();
        }

        public void OnCloseClicked(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void OnSmallClicked(object sender, RoutedEventArgs e)
        {
            // The menu sizes are 2, 4 and 7, and UpdateSizeChecks maps them onto three ranges.
            viewModel.Settings.DisplaySize = 2;
            UpdateSizeChecks();
        }

        private void UpdateSizeChecks()
        {
            // The three tests split values into below 4, exactly 4 and above 4, so exactly one
            // item is checked. Example: DisplaySize 7 checks only large, and 3 checks only small.
            largeMenuItem.IsChecked = viewModel.Settings.DisplaySize > 4;
            smallMenuItem.IsChecked = viewModel.Settings.DisplaySize < 4;
            mediumMenuItem.IsChecked = viewModel.Settings.DisplaySize == 4;
        }

        private void OnMediumClicked(object sender, RoutedEventArgs e)
        {
            viewModel.Settings.DisplaySize = 4;
            UpdateSizeChecks();
        }

        private void OnLargeClicked(object sender, RoutedEventArgs e)
        {
            viewModel.Settings.DisplaySize = 7;
            UpdateSizeChecks();
        }
    }
}
