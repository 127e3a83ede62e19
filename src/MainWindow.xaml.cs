/*
 * Hosts the tour's navigation frame and the Ctrl-key commands its pages bind. The constructor
 * publishes the window in the static _instance, which NavigateTo and the page helpers use, so it
 * must run before any link is followed. Each link navigation passes its NavigationArgs as extra
 * data, and OnNavigated hands them to the ViewerPageBase shown.
 */
namespace VirtualTourViewer
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Navigation;
    using TourObjects;

    /// <summary>
    /// The window of the tour: a frame that shows the home page first, then the pages that links open.
    /// </summary>
    public partial class MainWindow : Window
    {
        public static readonly ICommand ZoomInCommand = CreateCommand("ZoomIn", Key.OemPlus);
        public static readonly ICommand ZoomOutCommand = CreateCommand("ZoomOut", Key.OemMinus);
        public static readonly ICommand BestFitCommand = CreateCommand("BestFit", Key.D0);
        public static readonly ICommand ActualSizeCommand = CreateCommand("ActualSize", Key.D1);
        public static readonly ICommand ExtendPreviousCommand = CreateCommand("ExtendPrevious", Key.Left);
        public static readonly ICommand ExtendNextCommand = CreateCommand("ExtendNext", Key.Right);
        public static readonly ICommand DuplicateCommand = CreateCommand("Duplicate", Key.D);

        /// <summary>
        /// Set in the constructor, so it refers to the last window created; it is null until then.
        /// </summary>
        public static MainWindow _instance;

        public MainWindow()
        {
            _instance = this;
            InitializeComponent();
            Title = Tour.Current.GetName();
            frame.Navigate(new Uri("/pages/searchhostpage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Opens the page of a link (see NavigationArgs) and shows the busy cursor until the page is shown.
        /// </summary>
        public static void NavigateTo(string link)
        {
            NavigationArgs args = NavigationArgs.FromLink(link);
            _instance.Cursor = Cursors.Wait;
            // The args go along as extra data so that OnNavigated can give the page the request
            // part of the link.
            _instance.frame.Navigate(args.Source, args);
        }

        public void EndBusy()
        {
            Cursor = null;
        }

        private void OnNavigated(object sender, NavigationEventArgs e)
        {
            ViewerPageBase page = e.Content as ViewerPageBase;
            if (page != null)
            {
                // Navigations that carry no extra data, such as the constructor's, get args built
                // from the URI with no request.
                page.ShowNavigation(e.ExtraData as NavigationArgs ?? new NavigationArgs(e.Uri, null));
            }
        }

        private static RoutedUICommand CreateCommand(string name, Key key)
        {
            // For example, ZoomIn gets the gesture Ctrl+OemPlus; the name serves as both the text
            // and the name.
            return new RoutedUICommand(name, name, typeof(MainWindow), new InputGestureCollection { new KeyGesture(key, ModifierKeys.Control) });
        }
    }
}
