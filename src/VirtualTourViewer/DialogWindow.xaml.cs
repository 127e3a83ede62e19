/*
 * Message dialog that shows the given text and closes with a true result when OK is clicked or its
 * content is pressed.
 */
namespace VirtualTourViewer
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Interop;

    public sealed partial class DialogWindow : Window
    {
        public DialogWindow(string message)
        {
            InitializeComponent();
            messageText.Text = message;
        }

        /// <summary>
        /// Runs once the native window handle exists, which is the point where the style helper can
        /// act on it.
        /// </summary>
        private void OnSourceInitialized(object sender, EventArgs e)
        {
            IntPtr handle = new WindowInteropHelper(sender as Window).Handle;
            WindowStyleHelper.ChangeStyle(handle, 262144, 8388608);
        }

        private void OnOkClicked(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog; on a window opened with
            // Show it throws InvalidOperationException.
            DialogResult = true;
        }

        /// <summary>
        /// A press of any mouse button on the content has the same effect as OK.
        /// </summary>
        private void OnContentMouseDown(object sender, MouseButtonEventArgs e)
        {
            DialogResult = true;
        }
    }
}
