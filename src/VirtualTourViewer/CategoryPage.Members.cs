namespace VirtualTourViewer
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;

    /// <summary>
    /// The constructor, fields and expand animation of CategoryPage.
    /// </summary>
    public sealed partial class CategoryPage
    {
        /// <summary>
        /// Ctrl+Enter expands or collapses the current item.
        /// </summary>
        public static readonly RoutedCommand ToggleItemCommand = new RoutedCommand("ToggleItem", typeof(CategoryPage), new InputGestureCollection { new KeyGesture(Key.Enter, ModifierKeys.Control) });
        /// <summary>
        /// Ctrl+T runs the toggle.
        /// </summary>
        public static readonly RoutedCommand ToggleCommand = new RoutedCommand("Toggle", typeof(CategoryPage), new InputGestureCollection { new KeyGesture(Key.T, ModifierKeys.Control) });

        public static readonly DependencyProperty BackgroundImageProperty;
        public static readonly DependencyProperty CollectionObjectProperty;
        public static readonly DependencyProperty CategoryLinkProperty;
        public static readonly DependencyProperty PanoramasProperty;
        public static readonly DependencyProperty SelectedPanoramaProperty;
        public static readonly DependencyProperty CurrentButtonProperty;
        public static readonly DependencyProperty IsDisplayingItemProperty;
        public static readonly DependencyProperty IsDisplayingCloseButtonProperty;
        public static readonly DependencyProperty TabPreviewsProperty;
        public static readonly DependencyProperty IsRunningAnimationProperty;

        private readonly CommandBindingCollection navigationHandler;
        /// <summary>
        /// The close button's timer fires 2 seconds after it is started.
        /// </summary>
        private readonly DispatcherTimer closeTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(2d) };
        private List<ObservableCollection<PictureItem>> thumbnailGroups;
        private Point lastMousePosition;
        private bool isHovering;

        public CategoryPage()
        {
            InitializeComponent();
            // These bindings belong to the page instance and are kept in a collection of their
            // own.
            navigationHandler = new CommandBindingCollection
            {
                new CommandBinding(MainWindow.DuplicateCommand, OpenPictureViewer),
                new CommandBinding(ToggleItemCommand, OnToggleItem),
                new CommandBinding(ToggleCommand, OnToggleClick)
            };
            closeTimer.Tick += OnCloseTimerTick;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            lastMousePosition = e.GetPosition(visualRoot);
            // The close button shows only while an item is expanded and no animation is running.
            IsDisplayingCloseButton = IsDisplayingItem && !IsRunningAnimation;
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Starts the animated expand of the current tab's content into expandPanel, or its collapse back into the tab;
        /// OnExpandAnimationCompleted ends it.
        /// </summary>
        private void AnimateCurrentItem()
        {
            // Expanding moves the tab's content into expandPanel and grows it to the panel's size.
            // Collapsing shrinks it back to the tab's size.
            ContentPresenter origin = GetContentPresenterFromButton(CurrentButton);
            FrameworkElement content;
            Size size;
            if (IsDisplayingItem)
            {
                content = (FrameworkElement)expandPanel.Children[0];
                // When collapsing, the target is the size the tab's presenter still holds.
                size = new Size(origin.ActualWidth, origin.ActualHeight);
                // The close button is hidden for the whole collapse.
                IsDisplayingCloseButton = false;
            }
            else
            {
                content = (FrameworkElement)origin.Content;
                // Width and Height start as Auto (NaN), and a DoubleAnimation with only a To value
                // cannot start from that. Both are fixed to the rendered size first. The presenter
                // is fixed too, so the tab keeps its size while it is empty.
                origin.Width = content.Width = origin.ActualWidth;
                origin.Height = content.Height = origin.ActualHeight;
                // An element can have only one parent, so it must leave the presenter before it
                // joins expandPanel.
                origin.Content = null;
                expandPanel.Children.Add(content);
                expandPanel.Visibility = Visibility.Visible;
                size = new Size(panelBox.ActualWidth, panelBox.ActualHeight);
            }

            // Set before the animations start, so mouse moves during the animation keep the close
            // button hidden.
            IsRunningAnimation = true;
            DoubleAnimation width = new DoubleAnimation(size.Width, TimeSpan.FromSeconds(0.4d));
            // Only the width animation reports completion. Both last 0.4 seconds, so it stands for
            // the pair.
            width.Completed += OnExpandAnimationCompleted;
            content.BeginAnimation(WidthProperty, width);
            content.BeginAnimation(HeightProperty, new DoubleAnimation(size.Height, TimeSpan.FromSeconds(0.4d)));
        }
    }
}
