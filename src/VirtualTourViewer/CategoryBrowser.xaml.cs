namespace VirtualTourViewer
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using TourObjects;

    /// <summary>
    /// Lists the categories of the tour; a click opens the first collection of a category.
    /// </summary>
    public sealed partial class CategoryBrowser : UserControl
    {
        public CategoryBrowser()
        {
            InitializeComponent();
            categoryList.ItemsSource = Tour.Current.GetCategories().Values;
        }

        /// <summary>
        /// Starts listening to the clicks on the categories, while the page is shown.
        /// </summary>
        public void RegisterHandlers()
        {
            // The handler is on the list, not on each item, so clicks from any category button
            // bubble up to it.
            categoryList.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnCategoryClick));
        }

        public void UnregisterHandlers()
        {
            // A new delegate for the same method and instance compares equal, so this removes the
            // one added in RegisterHandlers.
            categoryList.RemoveHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnCategoryClick));
        }

        private void OnCategoryClick(object sender, RoutedEventArgs e)
        {
            // The clicked element takes its DataContext from the item it shows, which is a
            // CategoryInfo.
            CategoryInfo category = (CategoryInfo)((FrameworkElement)e.OriginalSource).DataContext;
            // Assumes the category has at least one collection. The encoded category title is
            // added after the collection link.
            MainWindow.NavigateTo(category.Collections[0].GetLinkTarget() + "/" + ResourceHelper.EncodeText(category.Title));
        }
    }
}
