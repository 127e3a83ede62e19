#pragma warning disable 1591

namespace VirtualTourViewer {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Imaging;
    using System.Windows.Navigation;
    using System.Windows.Shapes;
    
    
    /// <summary>
    /// CategoryPage
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public sealed partial class CategoryPage : ViewerPageBase, System.Windows.Navigation.IProvideCustomContentState, IPageHost, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        
        #region Private Methods

        private void OpenPictureViewer(object sender, ExecutedRoutedEventArgs e)
        {
            this.thumbnailGroups = new System.Collections.Generic.List<System.Collections.ObjectModel.ObservableCollection<PictureItem>>();
            foreach (var c in this.CollectionObject.GetItems())
            {
                if (c is ItemDataContext)
                {
                    var gallery = c as ItemDataContext;
                    if (this.CollectionObject.GetStartItem() == gallery)
                    {
                        PictureGalleryControl galleryControl = VisualTreeHelpers.FindDescendant<PictureGalleryControl>(this);
                        this.OnPicturesLoaded(galleryControl.Pictures, gallery);
                    }
                    else
                    {
                        gallery.LoadPictures(null, new ArrangeHandler(this.OnPicturesLoaded));
                    }
                }
            }
        }

        private void OnPicturesLoaded(ObservableCollection<PictureItem> pictures, ItemDataContext sender)
        {
            int total = this.CollectionObject.GetItems().Count(r => r.GetType() == typeof(ItemDataContext));
            this.thumbnailGroups.Add(pictures);
            if (total != this.thumbnailGroups.Count) return;
            PictureItem startSelectedItem = null;
            PictureGalleryControl galleryControl = VisualTreeHelpers.FindDescendant<PictureGalleryControl>(this);
            if (galleryControl != null && galleryControl.SelectedItem != null)
            {
                startSelectedItem = galleryControl.SelectedItem as PictureItem;
            }
            ButtonLayout options = new ButtonLayout();
            options.SetDisplaySize(7);
            List<MenuEntry> items = new System.Collections.Generic.List<MenuEntry>();
            foreach (ObservableCollection<PictureItem> group in this.thumbnailGroups)
            {
                foreach (var item in group)
                {
                    new MenuEntry(items, item.GetFileName(), string.Empty, item.GetTitle());
                    if (item == startSelectedItem)
                    {
                        options.StartIndex = items.Count - 1;
                    }
                }
            }
            TourViewerWindow dlg = new TourViewerWindow(options, items);
            dlg.ShowDialog();
        }
        #endregion
        
        #region Properties
        public System.Windows.Media.Imaging.BitmapSource BackgroundImage {
            get {
                return ((System.Windows.Media.Imaging.BitmapSource)(base.GetValue(BackgroundImageProperty)));
            }
            set {
                base.SetValue(BackgroundImageProperty, value);
            }
        }
        #endregion
        #region Private Methods

        private static void OnBackgroundImageChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            ((CategoryPage)(d)).OnBackgroundImageChanged(e);
        }

        protected void OnBackgroundImageChanged(System.Windows.DependencyPropertyChangedEventArgs e)
        {
        }
        #endregion
        
        #region Properties
        /// <summary>
        /// Gets or sets the CollectionObject dependency property.
        /// </summary>
        public TourCollection CollectionObject {
            get {
                return ((TourCollection)(base.GetValue(CollectionObjectProperty)));
            }
            set {
                base.SetValue(CollectionObjectProperty, value);
            }
        }
        #endregion
        #region Private Methods

        private static void OnCollectionObjectChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            ((CategoryPage)(d)).OnCollectionObjectChanged(e);
        }

        protected void OnCollectionObjectChanged(System.Windows.DependencyPropertyChangedEventArgs e)
        {
            var button = rootElement.Resources[StringDecoder.Decode("}JKKPQkZROS^KZ")] as System.Windows.DataTemplate;
            tabHost.Children.Clear(); 
            this.TabPreviews = new global::System.Collections.ObjectModel.ObservableCollection<System.Windows.FrameworkElement>();
            ItemTemplateSelector tabDataTemplate = rootElement.Resources[StringDecoder.Decode("oMZIVZHlZSZ\\KPM")] as ItemTemplateSelector;
            foreach (CollectionItemContext item in this.CollectionObject.GetItems())
            {
                global::System.Windows.DataTemplate dataTemplate = tabDataTemplate.SelectTemplate(item, null);
                if (dataTemplate != null)
                {
                    System.Windows.FrameworkElement content = dataTemplate.LoadContent() as System.Windows.FrameworkElement;
                    content.DataContext = item;
                    this.TabPreviews.Add(content);
                }
            }
            this.CurrentButton = button.LoadContent() as System.Windows.Controls.Button;
            for (int i = 0; i < this.CollectionObject.GetItems().Count - 1; i++)
            {
                this.tabHost.Children.Add(button.LoadContent() as System.Windows.Controls.Button);
            }
            this.UpdateButtonSizes();
            this.AssignTabContents();
        }
        #endregion
        #region Private Methods

        private void AssignTabContents()
        {
            System.Windows.Controls.ContentPresenter contentPresenter = this.GetButtonContentPresenter(this.CurrentButton);
            contentPresenter.Content = null;
            foreach (System.Windows.Controls.Button button in this.tabHost.Children)
            {
                contentPresenter = this.GetButtonContentPresenter(button);
                contentPresenter.Content = null;
            }
            int i = 0; 
            foreach (global::System.Windows.FrameworkElement fe in this.TabPreviews)
            {
                if (!(fe.DataContext as CollectionItemContext).IsStartItem())
                {
                    System.Windows.Controls.Button tabButton = this.tabHost.Children[i] as System.Windows.Controls.Button;
                    contentPresenter = this.GetButtonContentPresenter(tabButton);
                    contentPresenter.Content = fe;
                    i++;
                }
                else
                {
                    contentPresenter = this.GetButtonContentPresenter(this.CurrentButton);
                    contentPresenter.Content = fe;
                }
            }
        }

        private global::System.Windows.Controls.ContentPresenter GetButtonContentPresenter(System.Windows.FrameworkElement element)
        {
            System.Windows.Controls.Button button = null;
            if (element is System.Windows.Shapes.Rectangle) {
                button = VisualTreeHelpers.FindAncestor<global::System.Windows.Controls.Button>(element);
            }
            else if (element is System.Windows.Controls.Button) {
                button = (element as System.Windows.Controls.Button);
            }
            if (button == null) {
                throw new InvalidOperationException(StringDecoder.Decode("QP\u001F]JKKPQ"));
            }
            button.ApplyTemplate();
            global::System.Windows.Controls.Border border = System.Windows.Media.VisualTreeHelper.GetChild(button, 0) as System.Windows.Controls.Border;
            return (border.Child as System.Windows.Controls.Grid).Children[0] as System.Windows.Controls.ContentPresenter;
        }

        private void UpdateButtonSizes()
        {
            if (this.CurrentButton == null) return;
            this.CurrentButton.Height = this.buttonBaseSize.ActualWidth * 0.65;
            this.CurrentButton.Width = this.buttonBaseSize.ActualWidth;
            foreach (System.Windows.Controls.Button button in this.tabHost.Children)
            {
                button.Width = this.buttonBaseSize.ActualWidth / 2;
                button.Height = button.Width;
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets the CategoryLink dependency property.
        /// </summary>
        public CategoryInfo CategoryLink {
            get {
                return ((CategoryInfo)(base.GetValue(CategoryLinkProperty)));
            }
            set {
                base.SetValue(CategoryLinkProperty, value);
            }
        }
        #endregion
        #region Private Methods

        private static void OnCategoryLinkChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            ((CategoryPage)(d)).OnCategoryLinkChanged(e);
        }

        protected void OnCategoryLinkChanged(System.Windows.DependencyPropertyChangedEventArgs e)
        {
        }
        #endregion
        #region Properties
        public global::System.Collections.ObjectModel.ObservableCollection<Panorama> Panoramas {
            get {
                return ((global::System.Collections.ObjectModel.ObservableCollection<Panorama>)(base.GetValue(PanoramasProperty)));
            }
            set {
                base.SetValue(PanoramasProperty, value);
            }
        }

        public Panorama SelectedPanorama {
            get {
                return ((Panorama)(base.GetValue(SelectedPanoramaProperty)));
            }
            set {
                base.SetValue(SelectedPanoramaProperty, value);
            }
        }
        #endregion
        #region Private Methods

        private static void OnSelectedPanoramaChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            ((CategoryPage)(d)).OnSelectedPanoramaChanged(e);
        }

        protected void OnSelectedPanoramaChanged(System.Windows.DependencyPropertyChangedEventArgs e)
        {
            this.CollectionObject.GetPanoramas().SetSelectedIndex(this.Panoramas.IndexOf(this.SelectedPanorama));
        }
        #endregion
        #region Properties
        public System.Windows.Controls.Button CurrentButton {
            get {
                return ((System.Windows.Controls.Button)(base.GetValue(CurrentButtonProperty)));
            }
            set {
                base.SetValue(CurrentButtonProperty, value);
            }
        }

        public bool IsDisplayingItem {
            get {
                return ((bool)(base.GetValue(IsDisplayingItemProperty)));
            }
            set {
                base.SetValue(IsDisplayingItemProperty, value);
            }
        }
        #endregion
        #region Private Methods

        private static void OnIsDisplayingItemChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            ((CategoryPage)(d)).OnIsDisplayingItemChanged(e);
        }

        protected void OnIsDisplayingItemChanged(System.Windows.DependencyPropertyChangedEventArgs e)
        {
        }

        private void OnExpandAnimationCompleted(object sender, global::System.EventArgs e)
        {
            this.IsRunningAnimation = false;
            this.IsDisplayingItem = !this.IsDisplayingItem;
            if (this.IsDisplayingItem == false)
            {
                global::System.Windows.Controls.ContentPresenter origin = GetContentPresenterFromButton(this.CurrentButton);
                global::System.Windows.FrameworkElement content = this.expandPanel.Children[0] as System.Windows.FrameworkElement;
                HostControl host = VisualTreeHelpers.FindDescendant<HostControl>(content);
                this.expandPanel.Children.Remove(content); 
                this.expandPanel.Visibility = Visibility.Collapsed; 
                origin.Content = content;
                host.ResetView();
                content.BeginAnimation(System.Windows.FrameworkElement.WidthProperty, null);
                content.BeginAnimation(System.Windows.FrameworkElement.HeightProperty, null);
                content.Width = double.NaN;
                content.Height = double.NaN;
                origin.Width = double.NaN;
                origin.Height = double.NaN;
                origin.UpdateLayout();
                content.UpdateLayout();
                host.UpdateLayout();
            }
            else
            {
                global::System.Windows.FrameworkElement content = this.expandPanel.Children[0] as System.Windows.FrameworkElement;
                HostControl host = VisualTreeHelpers.FindDescendant<HostControl>(content);
                host.ComputeFitSize();
                this.IsDisplayingCloseButton = true;
            }
        }
        #endregion
        #region Properties
        public bool IsDisplayingCloseButton {
            get {
                return ((bool)(base.GetValue(IsDisplayingCloseButtonProperty)));
            }
            set {
                base.SetValue(IsDisplayingCloseButtonProperty, value);
            }
        }
        #endregion
        #region Private Methods

        private static void OnIsDisplayingCloseButtonChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            ((CategoryPage)(d)).OnIsDisplayingCloseButtonChanged(e);
        }

        protected void OnIsDisplayingCloseButtonChanged(System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (this.IsDisplayingCloseButton)
            {
                this.closeTimer.Start();
            }
            else
            {
                this.closeTimer.Stop();
            }
        }
        #endregion
        #region Properties
        public global::System.Collections.ObjectModel.ObservableCollection<global::System.Windows.FrameworkElement> TabPreviews {
            get {
                return ((global::System.Collections.ObjectModel.ObservableCollection<global::System.Windows.FrameworkElement>)(base.GetValue(TabPreviewsProperty)));
            }
            set {
                base.SetValue(TabPreviewsProperty, value);
            }
        }
        #endregion
        #region Properties
        public bool IsRunningAnimation {
            get {
                return ((bool)(base.GetValue(IsRunningAnimationProperty)));
            }
            set {
                base.SetValue(IsRunningAnimationProperty, value);
            }
        }
        #endregion
        #region Properties
        public string FloorPlanBackground {
            get {
                return string.Concat(global::TourObjects.Tour.Current.GetContentUri(), StringDecoder.Decode("YV\u0010oS^Q}^\\T\u0011UOX"));
            }
        }
        #endregion
        #region Properties
        public System.Collections.Generic.List<FloorPlan> FloorPlans {
            get {
                return global::TourObjects.Tour.Current.FloorPlans;
            }
        }
        #endregion
        #region Properties
        public bool IsTourAvailable {
            get {
                return global::TourObjects.Tour.Current.IsAvailable();
            }
        }
        #endregion
        #region Properties
        public ToggleState FloorPlanState {
            get {
                if (global::TourObjects.Tour.Current.IsAvailable() && global::TourObjects.Tour.Current.FloorPlans.Count == 0)
                {
                    return ToggleState.Disabled;
                }
                return ToggleState.Enabled;
            }
        }
        #endregion
        #region Private Methods

        private void OnUnloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.CurrentButton = null;
            this.BackgroundImage = null;
            this.TabPreviews = new System.Collections.ObjectModel.ObservableCollection<System.Windows.FrameworkElement>();
            this.tabHost.Children.Clear();
            this.titleControl.UnregisterHandlers();
            AppHost.Current.UnregisterBindings(this.navigationHandler);
        }

        private void OnCloseTimerTick(object sender, System.EventArgs e)
        {
            System.Windows.Media.HitTestResult hitTestResult = System.Windows.Media.VisualTreeHelper.HitTest(this.visualRoot, this.lastMousePosition);

            if (hitTestResult != null)
            {
                if (hitTestResult.VisualHit != null)
                {
                    return;
                }
            }
            this.IsDisplayingCloseButton = false;
            this.closeTimer.Stop();
        }

        private static global::System.Windows.Controls.ContentPresenter GetContentPresenterFromButton(global::System.Windows.DependencyObject button)
        {
            var contentPresenter = VisualTreeHelpers.FindDescendant<global::System.Windows.Controls.ContentPresenter>(button);
            if (contentPresenter == null)
            {
                return null;
            }
            return VisualTreeHelpers.FindDescendant<global::System.Windows.Controls.ContentPresenter>(contentPresenter);
        }

        private void OnToggleItem(object sender, ExecutedRoutedEventArgs e)
        {
            if (this.IsRunningAnimation)
            {
                return;
            }
            this.AnimateCurrentItem();
        }

        private void OnToggleClick(object sender, ExecutedRoutedEventArgs e)
        {
            bool? isExpand = this.primaryToggle.IsChecked;

            if (isExpand.Value)
            {
                this.primaryToggle.IsChecked = false;
                this.secondaryToggle.IsChecked = true;
            }
            else
            {
                this.secondaryToggle.IsChecked = !this.secondaryToggle.IsChecked;
            }
        }

        private void OnSizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            this.UpdateButtonSizes();
            if (this.IsDisplayingItem == false)
            {
                return;
            }

            global::System.Windows.Media.Animation.Storyboard storyboard = rootElement.Resources[StringDecoder.Decode("mZLVEZvR^XZ")] as System.Windows.Media.Animation.Storyboard;
            global::System.Windows.FrameworkElement content = this.expandPanel.Children[0] as System.Windows.FrameworkElement;
            if (content == null)
            {
                return;
            }

            global::System.Windows.Media.Animation.DoubleAnimationUsingKeyFrames keyFrameWidth = storyboard.Children[0] as System.Windows.Media.Animation.DoubleAnimationUsingKeyFrames;
            storyboard.Stop();
            Storyboard.SetTarget(keyFrameWidth, content);
            keyFrameWidth.KeyFrames[0].Value = this.panelBox.ActualWidth;

            global::System.Windows.Media.Animation.DoubleAnimationUsingKeyFrames keyFrameHeight = storyboard.Children[1] as System.Windows.Media.Animation.DoubleAnimationUsingKeyFrames;
            Storyboard.SetTarget(keyFrameHeight, content);
            keyFrameHeight.KeyFrames[0].Value = this.panelBox.ActualHeight;
            storyboard.Begin();

            this.IsRunningAnimation = true;
        }

        private void OnSecondarySizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
        }
        #endregion

        public override void HandleNavigationRequest(NavigationArgs navEvent)
        { 
            if (string.IsNullOrWhiteSpace(navEvent.GetRequest()))
            {
                VirtualTourViewer.MainWindow._instance.EndBusy();
                return;
            }
            System.Collections.Generic.Dictionary<string, string> parameters = new System.Collections.Generic.Dictionary<string, string>();
            string query = navEvent.GetRequest();
            string[] pairs = query.Split(new char[] { ';' });
            if (pairs.Count() > 0)
            {
                foreach (string pair in pairs)
                {
                    string[] parts = pair.Split(new char[] { '=' });
                    if (parts.Count() == 2)
                    {
                        parameters.Add(parts[0], parts[1]);
                    }
                }
            }
            foreach (System.Collections.Generic.KeyValuePair<string, string> parameter in parameters)
            {
                string key = parameter.Key;
                if (key != null && string.Equals(key, StringDecoder.Decode("OV\\")))
                {
                    this.CollectionObject.SetStartItem(this.CollectionObject.GetItem(StringDecoder.Decode("OV\\KJMZL")));
                    if (this.CollectionObject.GetStartItem() is ItemDataContext)
                    {
                        (this.CollectionObject.GetStartItem() as ItemDataContext).SetIndex(int.Parse(parameter.Value));
                    }
                }
            }
            base.HandleNavigationRequest(navEvent);
        }

        #region Overrides
        protected override void OnNavigatedTo(global::System.EventArgs e)
        {
            TourCollection collectionObject = TourObjects.Tour.Current.GetCollections()[int.Parse(base.GetNavigationContext().GetQueryString()[StringDecoder.Decode("\\PSSZ\\KVPQP]UZ\\KV[")])];
            CategoryInfo categoryLink = base.GetNavigationContext().GetQueryString().ContainsKey("CategoryTitle") ? TourObjects.Tour.Current.GetCategoriesByTitle()[Uri.UnescapeDataString(base.GetNavigationContext().GetQueryString()["CategoryTitle"])] : TourObjects.Tour.Current.GetCategories()[collectionObject.GetCategoryId()];

            if (this.CollectionObject != collectionObject)
            {
                this.CollectionObject = collectionObject;
                this.CategoryLink = categoryLink;
            }

            if (this.tourState.GetState() == ToggleState.Active)
            {
                this.tourState.SetState(ToggleState.Enabled);
            }
            if (this.CollectionObject.HasPanoramas())
            {
                this.CollectionObject.GetPanoramas().Subscribe(new CollectionChangedHandler(this.SetPanoramas));
            }
            else 
            {
                this.Panoramas = null; 
            }
            base.Title = string.Concat(this.CollectionObject.Name, string.Empty, TourObjects.Tour.Current.GetName());
            AppHost.Current.RegisterBindings(this.navigationHandler);
            this.titleControl.RegisterHandlers();
            VirtualTourViewer.MainWindow._instance.EndBusy(); 
            base.OnNavigatedTo(e);
        }
        #endregion

        public void SetPanoramas(global::System.Collections.ObjectModel.ObservableCollection<Panorama> panoramas)
        {
            this.Panoramas = panoramas;
            this.SelectedPanorama = this.Panoramas[this.CollectionObject.GetPanoramas().GetSelectedIndex()];
        }

        #region Navigation
        public void HideContent()
        {
            AppHost.Current.UnregisterBindings(this.navigationHandler);
            this.titleControl.UnregisterHandlers();
        }

        private void OnRequestNavigate(object sender, global::System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            VirtualTourViewer.MainWindow.NavigateTo(e.Uri.ToString());
            e.Handled = true;
        }
        #endregion


        #region IPageHost Members

        public global::System.Windows.Controls.Page GetAsPage()
        {
            return this;
        }

        public CategoryBrowser GetTitleControl()
        {
            return this.titleControl;
        }

        public global::System.Windows.Navigation.CustomContentState GetContentState()
        {
            global::System.Windows.Navigation.CustomContentState ccs = new CollectionNavigationState(this.CollectionObject, this.CategoryLink);
            this.HideContent();
            return ccs;
        }
        #endregion

        private void OnFloorPlanMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (TourObjects.Tour.Current.IsAvailable() && TourObjects.Tour.Current.FloorPlans.Count == 0)
            {
                VirtualTourViewer.App.PromptSaveTour(); 
                e.Handled = true;
            }
        }

        private void OnBackgroundMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this.IsDisplayingItem && e.OriginalSource == this.expandPanel || this.titleControl == VisualTreeHelpers.FindAncestor<CategoryBrowser>(e.OriginalSource as global::System.Windows.DependencyObject))
            {
                this.OnToggleItem(null, null);
            }
        }

        private void OnAnimationCompleted(object sender, global::System.EventArgs e)
        {
            this.IsRunningAnimation = false;
        }

        private void OnPreviewLoaded(object sender, global::System.EventArgs e)
        {
            this.OnToggleItem(this, null);
        }

        private void OnButtonMouseEnter(object sender, global::System.Windows.Input.MouseEventArgs e)
        {
            if (this.isHovering || this.IsRunningAnimation)
            {
                return;
            }

            var button = (sender as System.Windows.FrameworkElement).TemplatedParent as System.Windows.Controls.Button;
            if (button == null)
            {
                return;
            }

            var border = sender as System.Windows.Controls.Border;
            if (border == null)
            {
                return;
            }

            var daHighlight = this.rootElement.Resources[StringDecoder.Decode("~QVR^KZ[vKZR}JKKPQzQKZM")] as System.Windows.Media.Animation.Storyboard;
            if (daHighlight == null)
            {
                return;
            }
            Panel.SetZIndex(button, 50);
            border.Background = rootElement.Resources[StringDecoder.Decode("~QVR^KZ[vKZR}JKKPQwPIZM}^\\TXMPJQ[")] as System.Windows.Media.Brush;
            border.BorderBrush = rootElement.Resources[StringDecoder.Decode("~QVR^KZ[vKZR}JKKPQwPIZM}PM[ZM")] as System.Windows.Media.Brush; 
            daHighlight.Stop();
            Storyboard.SetTarget(daHighlight, border);
            daHighlight.Begin(); 
        }

        private void OnButtonMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            UnhighlightButton(sender, null);
        }

        private void UnhighlightButton(object sender, System.EventHandler e)
        {
            if (this.IsRunningAnimation)
            {
                return;
            }

            global::System.Windows.Controls.Button button = sender as System.Windows.Controls.Button;

            if (button == null)
                button = (sender as System.Windows.FrameworkElement).TemplatedParent as System.Windows.Controls.Button;
            if (button == null)
            {
                return;
            }

            var border = VisualTreeHelpers.FindDescendant<System.Windows.Controls.Border>(button);
            if (border == null)
            {
                return;
            }

            var daUnhighlight = rootElement.Resources[StringDecoder.Decode("~QVR^KZ[vKZR}JKKPQsZ^IZ")] as System.Windows.Media.Animation.Storyboard;
            if (daUnhighlight == null)
            {
                return;
            }
            Panel.SetZIndex((System.Windows.UIElement)button.Parent, 0);

            border.Background = rootElement.Resources[StringDecoder.Decode("~QVR^KZ[vKZR}JKKPQ}^\\TXMPJQ[")] as System.Windows.Media.Brush;
            border.BorderBrush = rootElement.Resources[StringDecoder.Decode("~QVR^KZ[vKZR}JKKPQ}PM[ZM")] as System.Windows.Media.Brush;
            daUnhighlight.Stop();
            Storyboard.SetTarget(daUnhighlight, border);
            daUnhighlight.Begin();

            if (e != null)
            {
                daUnhighlight.Completed += e;
            }
        }

        static CategoryPage()
        {
            BackgroundImageProperty = DependencyProperty.Register(StringDecoder.Decode("}^\\TXMPJQ[vR^XZ"), typeof(System.Windows.Media.Imaging.BitmapSource), typeof(CategoryPage), new PropertyMetadata(null, new PropertyChangedCallback(OnBackgroundImageChanged)));
            CollectionObjectProperty = DependencyProperty.Register(StringDecoder.Decode("|PSSZ\\KVPQp]UZ\\K"), typeof(TourCollection), typeof(CategoryPage), new PropertyMetadata(null, new PropertyChangedCallback(OnCollectionObjectChanged)));
            CategoryLinkProperty = DependencyProperty.Register(StringDecoder.Decode("|^KZXPMFsVQT"), typeof(CategoryInfo), typeof(CategoryPage), new PropertyMetadata(null, new PropertyChangedCallback(OnCategoryLinkChanged)));
            PanoramasProperty = DependencyProperty.Register(StringDecoder.Decode("o^QPM^R^L"), typeof(System.Collections.ObjectModel.ObservableCollection<Panorama>), typeof(CategoryPage), new PropertyMetadata(null));
            SelectedPanoramaProperty = DependencyProperty.Register(StringDecoder.Decode("lZSZ\\KZ[o^QPM^R^"), typeof(Panorama), typeof(CategoryPage), new PropertyMetadata(null, new PropertyChangedCallback(OnSelectedPanoramaChanged)));
            CurrentButtonProperty = DependencyProperty.Register(StringDecoder.Decode("|JMMZQK}JKKPQ"), typeof(System.Windows.Controls.Button), typeof(CategoryPage), new PropertyMetadata(null));
            IsDisplayingItemProperty = DependencyProperty.Register(StringDecoder.Decode("vL{VLOS^FVQXvKZR"), typeof(bool), typeof(CategoryPage), new PropertyMetadata(false, new PropertyChangedCallback(OnIsDisplayingItemChanged)));
            IsDisplayingCloseButtonProperty = DependencyProperty.Register(StringDecoder.Decode("vL{VLOS^FVQX|SPLZ}JKKPQ"), typeof(bool), typeof(CategoryPage), new PropertyMetadata(false, new PropertyChangedCallback(OnIsDisplayingCloseButtonChanged)));
            TabPreviewsProperty = DependencyProperty.Register(StringDecoder.Decode("k^]oMZIVZHL"), typeof(System.Collections.ObjectModel.ObservableCollection<System.Windows.FrameworkElement>), typeof(CategoryPage), new PropertyMetadata(null));
            IsRunningAnimationProperty = DependencyProperty.Register(StringDecoder.Decode("vLmJQQVQX~QVR^KVPQ"), typeof(bool), typeof(CategoryPage), new PropertyMetadata(false));
        }
    }
}
