/*
 * Shows the pictures of an ItemDataContext in a list box and keeps the selection in step with that
 * context. Setting PictureList marks its collection object current and loads pictures, either from
 * the tour's slide loader or from XML fetched by Tour.LoadXml and parsed by a new PictureLoader.
 * In both cases the loader goes to PictureList.LoadPictures, whose callback fills Pictures and
 * ends the main window's busy state. Previous and next commands step the index of the control's
 * DataContext, selection changes update its current object, and index changes in slide mode bubble
 * out as PictureIndexChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using OlsClassLib.OlsClassLibCore;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml.Linq;
using TourObjects;

namespace VirtualTourViewer
{
    public sealed partial class PictureGalleryControl : UserControl
    {
        /// <summary>
        /// The loader last handed to PictureList.LoadPictures, replaced on each load.
        /// </summary>
        private PictureLoader model;
        /// <summary>
        /// Kept so the bindings built in the constructor can be registered with AppHost on Loaded
        /// and removed again on Unloaded.
        /// </summary>
        private CommandBindingCollection commandBindings;

        public static readonly DependencyProperty PictureListProperty =
            DependencyProperty.Register("PictureList", typeof(ItemDataContext), typeof(PictureGalleryControl),
            new PropertyMetadata(null, OnPictureListChanged));

        public ItemDataContext PictureList
        {
            get { return (ItemDataContext)GetValue(PictureListProperty); }
            set { SetValue(PictureListProperty, value); }
        }

        private static void OnPictureListChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PictureGalleryControl)d).OnPictureListChanged(e);
        }

        /// <summary>
        /// Loads the pictures of the new list, whose collection becomes the tour's current one.
        /// </summary>
        private void OnPictureListChanged(DependencyPropertyChangedEventArgs e)
        {
            // Marks the new list's collection object as current before its pictures are loaded.
            PictureList.SetCurrentObject(PictureList.CollectionObject.Id);
            LoadPictures();
        }

        private void SetPictures(PictureLoader loader)
        {
            // Stored before the load starts, so model already names this loader when the
            // DoSetPictures callback arrives.
            this.model = loader;
            PictureList.LoadPictures(model, new ArrangeHandler(DoSetPictures));
        }

        private void DoSetPictures(ObservableCollection<PictureItem> pictures, ItemDataContext sender)
        {
            // Runs when PictureList.LoadPictures delivers its result; the busy state is ended only
            // here, after Pictures has been replaced.
            Pictures = pictures;
            MainWindow._instance.EndBusy();
        }

        /// <summary>
        /// routine to get the xml from the element's id
        /// </summary>
        /// <param name="e"></param>
        private void ProcessXml(XElement e, object sender)
        {
            var loader = new PictureLoader();
            // Parses the loaded XML against Tour.Current's collection object, then hands the
            // loader on just as the slide case does.
            loader.Load(Tour.Current.GetCollectionObject(), e);

            this.SetPictures(loader);
        }

        /// <summary>
        /// PicturesProperty, the pictures shown in the list
        /// </summary>
        public static readonly DependencyProperty PicturesProperty =
            DependencyProperty.Register(StringDecoder.Decode("oV\\KJMZL"), typeof(ObservableCollection<PictureItem>), typeof(PictureGalleryControl),
            new PropertyMetadata(null, OnPicturesChanged));

        public ObservableCollection<PictureItem> Pictures
        {
            get { return (ObservableCollection<PictureItem>)GetValue(PicturesProperty); }
            set { SetValue(PicturesProperty, value); }
        }

        private static void OnPicturesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PictureGalleryControl)d).OnPicturesChanged(e);
        }

        protected void OnPicturesChanged(DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// ItemsCountProperty, the number of pictures in the list
        /// </summary>
        public static readonly DependencyProperty ItemsCountProperty =
            DependencyProperty.Register("ItemsCount", typeof(int), typeof(PictureGalleryControl));

        /// <summary>
        /// Gets or sets the number of pictures in the list.
        /// </summary>
        public int ItemsCount
        {
            get { return (int)GetValue(ItemsCountProperty); }
            set { SetValue(ItemsCountProperty, value); }
        }

        /// <summary>
        /// SelectedItemProperty, property to get the object of the choosen picture
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(object), typeof(PictureGalleryControl));

        /// <summary>
        /// Gets or sets the choosen picture.
        /// </summary>
        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        /// SelectedIndexProperty, property to get the index of the choosen picture
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty =
            DependencyProperty.Register("SelectedIndex", typeof(int), typeof(PictureGalleryControl), new PropertyMetadata(0, OnSelectedIndexChanged));

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        private static void OnSelectedIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PictureGalleryControl)d).OnSelectedIndexChanged(e);
        }

        /// <summary>
        /// Method to update the thumb nail info
        /// </summary>
        /// <param name="e"></param>
        protected void OnSelectedIndexChanged(DependencyPropertyChangedEventArgs e)
        {
            // Make sure all this is in order before proceeding
            if (this.PictureList != null && this.PictureList.IsSlideApp())
            {
                // Raised only for slide lists and only once PictureList is set; other lists change
                // the index without raising it.
                this.RaisePictureIndexChanged(this.SelectedIndex);
            }
        }

        /// <summary>
        /// method to move to the next picture
        /// </summary>
        private void Browse_Next(object sender, ExecutedRoutedEventArgs e)
        {
            // The index comes from the DataContext, not from PictureList or the list box, and is
            // bounded by Pictures.Count: with 5 pictures and index 4, 4 + 1 >= 5, so nothing
            // happens.
            ItemDataContext item = this.DataContext as ItemDataContext;
            int index = item.GetIndex();
            if (index + 1 >= Pictures.Count)
                return;

            index++;
            item.SetIndex(index);
        }

        /// <summary>
        /// method to move to the previous picture
        /// </summary>
        private void Browse_Last(object sender, ExecutedRoutedEventArgs e)
        {
            ItemDataContext item = this.DataContext as ItemDataContext;
            int index = item.GetIndex();
            // Stops at the first picture: an index of 0 is left as it is, while 3 becomes 2.
            if (index <= 0)
                return;

            index--;
            item.SetIndex(index);
        }

        public event RoutedEventHandler PictureIndexChanged
        {
            add { this.AddHandler(PictureIndexChangedEvent, value); }
            remove { this.RemoveHandler(PictureIndexChangedEvent, value); }
        }

        /// <summary>
        /// method to fire event PictureIndexChangedEvent
        /// </summary>
        /// <param name="CurrentIndex"></param>
        /// <returns></returns>
        internal RoutedEventArgs RaisePictureIndexChanged(int CurrentIndex)
        {
            // Uses this control as the source, so the event bubbles from here to its ancestors.
            return RaisePictureIndexChanged(this, CurrentIndex);
        }

        /// <summary>
        /// method to fire event PictureIndexChangedEvent
        /// </summary>
        internal static RoutedEventArgs RaisePictureIndexChanged(UIElement element, int CurrentIndex)
        {
            // A null element yields null and raises nothing.
            if (element == null)
                return null;

            // The index travels inside the event arguments, so handlers get the number without
            // reading the control.
            ValueRoutedEventArgs<int> eventArg = new ValueRoutedEventArgs<int>(CurrentIndex, PictureIndexChangedEvent);
            element.RaiseEvent(eventArg);
            return eventArg;
        }

        public PictureGalleryControl()
        {
            InitializeComponent();

            CommandBindingCollection binding = new CommandBindingCollection();
            // Previous maps to Browse_Last and next to Browse_Next; the same bindings go on the
            // list box and on this control, so the commands are handled whichever of them is on
            // the routing path.
            binding.Add(new CommandBinding(MainWindow.ExtendPreviousCommand, new ExecutedRoutedEventHandler(Browse_Last)));
            binding.Add(new CommandBinding(MainWindow.ExtendNextCommand, new ExecutedRoutedEventHandler(Browse_Next)));
            commandBindings = binding;
            pictureListBox.CommandBindings.AddRange(binding);
            CommandBindings.AddRange(binding);
            // AppHost registration follows the Loaded and Unloaded events, so the bindings are
            // active there only while the control is in the visual tree.
            Loaded += delegate { RegisterView(); };
            Unloaded += delegate { UnregisterView(); };

            // Bind the ListBox to this control
            this.pictureListBox.DataContext = this;
            // SelectedItem is two-way, so setting it on this control also selects that item in the
            // list box.
            Binding SelectedItemBinding = new Binding("SelectedItem");
            SelectedItemBinding.Source = pictureListBox;
            SelectedItemBinding.Mode = BindingMode.TwoWay;
            this.SetBinding(SelectedItemProperty, SelectedItemBinding);

            Binding SelectedIndexBinding = new Binding("SelectedIndex");
            SelectedIndexBinding.Source = pictureListBox;
            // One-way only: the list box drives SelectedIndex, and setting it locally replaces the
            // binding instead of moving the selection.
            SelectedIndexBinding.Mode = BindingMode.OneWay;
            this.SetBinding(SelectedIndexProperty, SelectedIndexBinding);

            // Follows a list box property whose path comes from StringDecoder.Decode; with no mode
            // given, the property's default binding mode applies.
            Binding ItemsCountBinding = new Binding(StringDecoder.Decode("vKZRL\u0011|PJQK"));
            ItemsCountBinding.Source = pictureListBox;
            this.SetBinding(ItemsCountProperty, ItemsCountBinding);
        }

        public void RegisterView()
        {
            AppHost.Current.RegisterBindings(commandBindings);
        }

        public void UnregisterView()
        {
            AppHost.Current.UnregisterBindings(commandBindings);
        }

        /// <summary>
        /// method to handle when the selected picture changes
        /// </summary>
        private void pictureListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null selection, such as while the list is emptied or replaced, is ignored.
            if (pictureListBox.SelectedItem == null)
                return;

            ItemDataContext item = this.DataContext as ItemDataContext;
            // Records the chosen picture's object id as current; for slide lists the picture's
            // target root also becomes the context's collection.
            item.SetCurrentObject((pictureListBox.SelectedItem as PictureItem).GetObjectId());
            if (item.IsSlideApp())
            {
                item.SetCollection((pictureListBox.SelectedItem as PictureItem).GetTarget().GetRoot());
            }
        }

        /// <summary>
        /// Mouse click event on the slide 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PictureItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Executes DuplicateCommand only when the clicked element's data is already the list
            // box's selected item, so pressing a picture that is not selected does not run it.
            if (pictureListBox.SelectedItem == (sender as FrameworkElement).DataContext)
                MainWindow.DuplicateCommand.Execute(null);
        }

        /// <summary>
        /// Method to load the pictures of the slide app or from the xml
        /// </summary>
        private void LoadPictures()
        {
            // Slide lists take the tour's slide loader; other lists build a file name from the
            // list id and two decoded suffixes and continue in ProcessXml once Tour.LoadXml calls
            // back.
            if (PictureList.IsSlideApp())
            {
                SetPictures(Tour.Current.GetSlideLoader());
                return;
            }

            Tour.LoadXml(string.Concat(PictureList.GetId(), StringDecoder.Decode("\u0011IKVRX"), StringDecoder.Decode("\u0011OV\\LE")), new ProcessXml(ProcessXml));
        }

        /// <summary>
        /// Bubbling event carrying the new index, raised from OnSelectedIndexChanged; its name
        /// comes from StringDecoder.Decode.
        /// </summary>
        public static readonly RoutedEvent PictureIndexChangedEvent =
            EventManager.RegisterRoutedEvent(StringDecoder.Decode("mZYZMZQ\\Z[p]UZ\\KlZSZ\\KZ["), RoutingStrategy.Bubble, typeof(ValueRoutedEventHandler<int>), typeof(PictureGalleryControl));
    }
}
