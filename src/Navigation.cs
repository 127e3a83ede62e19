/*
 * Carries links from hyperlinks to the main window's frame and on to the page shown. A
 * ViewerPageBase catches Hyperlink clicks and calls MainWindow.NavigateTo, which turns the link
 * into NavigationArgs via FromLink. Once the frame shows the page, ShowNavigation stores the args,
 * calls OnNavigatedTo and then HandleNavigationRequest, whose base clears the busy cursor. AppHost
 * adds and removes command bindings on the main window.
 */
namespace VirtualTourViewer
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Navigation;

    public delegate void ValueRoutedEventHandler<T>(object sender, ValueRoutedEventArgs<T> e);

    /// <summary>
    /// A page that MainWindow shows: it reads its query from the link it was opened with.
    /// </summary>
    public class ViewerPageBase : Page
    {
        private NavigationArgs navigationContext;

        public ViewerPageBase()
        {
            // Every Hyperlink in the page raises RequestNavigate up to here, and its
            // OriginalString is treated as a tour link.
            AddHandler(Hyperlink.RequestNavigateEvent, new RequestNavigateEventHandler(OnHyperlinkNavigate));
        }

        public NavigationArgs GetNavigationContext()
        {
            return navigationContext;
        }

        internal void ShowNavigation(NavigationArgs args)
        {
            // The context is stored first so that OnNavigatedTo and HandleNavigationRequest
            // overrides can read it through GetNavigationContext.
            navigationContext = args;
            OnNavigatedTo(EventArgs.Empty);
            HandleNavigationRequest(args);
        }

        protected virtual void OnNavigatedTo(EventArgs e)
        {
        }

        public virtual void HandleNavigationRequest(NavigationArgs navEvent)
        {
            // Overrides that do not call this base leave in place the wait cursor that NavigateTo
            // set.
            MainWindow._instance.EndBusy();
        }

        private void OnHyperlinkNavigate(object sender, RequestNavigateEventArgs e)
        {
            MainWindow.NavigateTo(e.Uri.OriginalString);
            // Marked handled so the event stops routing once the tour navigation has started.
            e.Handled = true;
        }
    }

    public interface IPageHost
    {
        TourCollection CollectionObject { get; }

        Page GetAsPage();

        CategoryBrowser GetTitleControl();
    }

    /// <summary>
    /// A page's source with its query, and the request (such as pic=N) that the link asks of the page.
    /// Links are search/[text] and collection/[id], optionally followed by /[category title] and ?[request].
    /// </summary>
    public sealed class NavigationArgs
    {
        private readonly Dictionary<string, string> queryString = new Dictionary<string, string>();
        private readonly string request;

        public NavigationArgs(Uri source, string request)
        {
            Source = source;
            this.request = request;
            string text = source.OriginalString;
            // Only the source's query is parsed into the dictionary; a later repeat of a key
            // overwrites the earlier value.
            if (text.Contains('?'))
            {
                foreach (string pair in text.Substring(text.IndexOf('?') + 1).Split('&'))
                {
                    string[] parts = pair.Split('=');
                    queryString[parts[0]] = parts[1];
                }
            }
        }

        public Uri Source { get; private set; }

        public static NavigationArgs FromLink(string link)
        {
            string[] parts = link.Split('?');
            string[] path = parts[0].Split('/');
            // Example: search/tower gives /pages/searchpage.xaml?searchfor=tower, while
            // collection/12/Rooms?pic=3 gives the category page with
            // collectionobjectid=12&CategoryTitle=Rooms and the request pic=3. Any first segment
            // other than search leads to the category page.
            string page = path[0] == "search"
                ? "/pages/searchpage.xaml?searchfor=" + path[1]
                : "/VirtualTourViewer/CategoryPage.xaml?collectionobjectid=" + path[1] + (path.Length > 2 ? "&CategoryTitle=" + path[2] : "");
            return new NavigationArgs(new Uri(page, UriKind.Relative), parts.Length > 1 ? parts[1] : null);
        }

        public Dictionary<string, string> GetQueryString()
        {
            return queryString;
        }

        public string GetRequest()
        {
            return request;
        }
    }

    /// <summary>
    /// Puts the command bindings of a page or control on the main window while it is shown.
    /// </summary>
    public sealed class AppHost
    {
        public static readonly AppHost Current = new AppHost();

        public void RegisterBindings(CommandBindingCollection bindings)
        {
            // Pair each call with UnregisterBindings on the same collection, since removal matches
            // each binding instance.
            MainWindow._instance.CommandBindings.AddRange(bindings);
        }

        public void UnregisterBindings(CommandBindingCollection bindings)
        {
            foreach (CommandBinding binding in bindings)
            {
                MainWindow._instance.CommandBindings.Remove(binding);
            }
        }
    }

    public sealed class ValueRoutedEventArgs<T> : RoutedEventArgs
    {
        public ValueRoutedEventArgs(T value, RoutedEvent routedEvent)
            : base(routedEvent)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }
}
