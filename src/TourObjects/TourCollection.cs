namespace VirtualTourViewer
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Media;
    using System.Xml.Linq;
    using OlsClassLib.OlsClassLibCore;
    using TourObjects;

    /// <summary>
    /// A place of the tour (a room, a building), shown on a category page: its items are the page's tabs.
    /// </summary>
    public sealed class TourCollection
    {
        private readonly List<CollectionItemContext> items = new List<CollectionItemContext>();
        private readonly PanoramaList panoramas;
        private readonly TourCollection parent;
        private readonly string categoryId;
        private readonly string folder;
        private CollectionItemContext startItem;

        public TourCollection(XElement e, string categoryId, TourCollection parent)
        {
            this.categoryId = categoryId;
            this.parent = parent;
            Id = (int)e.Attribute("id");
            Name = (string)e.Attribute("name");
            folder = (string)e.Attribute("folder") ?? string.Empty;
            ImageFile = GetFolderPath() + (string)e.Attribute("image");
            foreach (XElement item in e.Elements("item"))
            {
                string type = (string)item.Attribute("type");
                items.Add(type == "photo" ? new PhotoItem(this, item) : type == "video" ? new MarkerItem(this, item) : new ItemDataContext(this, item));
            }
            startItem = GetItem((string)e.Attribute("start")) ?? items.FirstOrDefault();
            panoramas = new PanoramaList(e.Elements("panorama").Select(p => new Panorama((string)p.Attribute("title"), GetFolderPath() + (string)p.Attribute("file"))).ToList());
        }

        public int Id { get; private set; }

        public string Name { get; private set; }

        public string ImageFile { get; private set; }

        public ImageSource Image
        {
            get { return OlsImage.Load(ImageFile).Image; }
        }

        public List<CollectionItemContext> GetItems()
        {
            return items;
        }

        public CollectionItemContext GetStartItem()
        {
            return startItem;
        }

        public void SetStartItem(CollectionItemContext item)
        {
            startItem = item;
        }

        /// <summary>
        /// The item of that name, or null.
        /// </summary>
        public CollectionItemContext GetItem(string name)
        {
            return items.FirstOrDefault(item => item.Name == name);
        }

        public string GetCategoryId()
        {
            return categoryId;
        }

        public bool HasPanoramas()
        {
            return panoramas.Count > 0;
        }

        public PanoramaList GetPanoramas()
        {
            return panoramas;
        }

        public string GetLinkTarget()
        {
            return "collection/" + Id;
        }

        public string GetFolderPath()
        {
            return Path.Combine(Tour.Current.GetContentFolder(), folder) + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// The outermost collection that holds this one.
        /// </summary>
        public TourCollection GetRoot()
        {
            return parent == null ? this : parent.GetRoot();
        }
    }

    /// <summary>
    /// An item of a collection, shown in one of its category page's tabs.
    /// </summary>
    public class CollectionItemContext : INotifyPropertyChanged
    {
        private TourCollection collectionObject;

        public CollectionItemContext(TourCollection collection, XElement e)
        {
            collectionObject = collection;
            Name = (string)e.Attribute("name");
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; private set; }

        public TourCollection CollectionObject
        {
            get { return collectionObject; }
        }

        public void SetCollection(TourCollection collection)
        {
            collectionObject = collection;
            OnPropertyChanged("CollectionObject");
        }

        /// <summary>
        /// Whether this is the item that the page shows first.
        /// </summary>
        public bool IsStartItem()
        {
            return ReferenceEquals(collectionObject.GetStartItem(), this);
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// A gallery item: the pictures of its picture list, or the tour's slides.
    /// </summary>
    public class ItemDataContext : CollectionItemContext
    {
        private readonly string id;
        private readonly bool isSlideApp;
        private PictureLoader loader;
        private int index;

        public ItemDataContext(TourCollection collection, XElement e)
            : base(collection, e)
        {
            id = (string)e.Attribute("id");
            isSlideApp = (string)e.Attribute("type") == "slides";
        }

        /// <summary>
        /// Gets or sets the index of the picture shown.
        /// </summary>
        public int Index
        {
            get { return index; }
            set { SetIndex(value); }
        }

        public string GetId()
        {
            return id;
        }

        public bool IsSlideApp()
        {
            return isSlideApp;
        }

        public int GetIndex()
        {
            return index;
        }

        public void SetIndex(int value)
        {
            index = value;
            OnPropertyChanged("Index");
        }

        /// <summary>
        /// Makes the collection of that id the one whose pictures are shown.
        /// </summary>
        public void SetCurrentObject(int objectId)
        {
            Tour.Current.SetCollectionObject(Tour.Current.GetCollection(objectId));
        }

        /// <summary>
        /// Hands the pictures to the handler: those of the given loader, else those loaded before, else the slides
        /// or the picture list of this item.
        /// </summary>
        public void LoadPictures(PictureLoader pictureLoader, ArrangeHandler handler)
        {
            if (pictureLoader != null)
            {
                loader = pictureLoader;
            }
            else if (loader == null && isSlideApp)
            {
                loader = Tour.Current.GetSlideLoader();
            }
            else if (loader == null)
            {
                Tour.LoadXml(id + ".vtimg.picsz", delegate(XElement e, object sender)
                {
                    loader = new PictureLoader();
                    loader.Load(CollectionObject, e);
                });
            }
            handler(loader.Pictures, this);
        }
    }

    /// <summary>
    /// The panoramas of a collection, whose pictures load in the background.
    /// </summary>
    public sealed class PanoramaList
    {
        private readonly List<Panorama> panoramas;
        private Task<ObservableCollection<Panorama>> loading;
        private int selectedIndex;

        public PanoramaList(List<Panorama> panoramas)
        {
            this.panoramas = panoramas;
        }

        public int Count
        {
            get { return panoramas.Count; }
        }

        public bool IsLoading()
        {
            return loading != null && !loading.IsCompleted;
        }

        /// <summary>
        /// Hands the loaded panoramas to the handler, on the caller's thread; the first call starts the loading.
        /// </summary>
        public void Subscribe(CollectionChangedHandler handler)
        {
            if (loading == null)
            {
                loading = Task.Run(() =>
                {
                    panoramas.ForEach(panorama => panorama.Load());
                    return new ObservableCollection<Panorama>(panoramas);
                });
            }
            loading.ContinueWith(task => handler(task.Result), TaskScheduler.FromCurrentSynchronizationContext());
        }

        public int GetSelectedIndex()
        {
            return selectedIndex;
        }

        public void SetSelectedIndex(int index)
        {
            selectedIndex = index;
        }
    }

    /// <summary>
    /// A panorama of a collection.
    /// </summary>
    public sealed class Panorama
    {
        public Panorama(string title, string fileName)
        {
            Title = title;
            FileName = fileName;
        }

        public string Title { get; private set; }

        public string FileName { get; private set; }

        public ImageSource Image { get; private set; }

        internal void Load()
        {
            Image = OlsImage.Load(FileName).Image;
        }
    }
}

namespace TourObjects
{
    using System.Xml.Linq;
    using VirtualTourViewer;

    /// <summary>
    /// A single photo of a collection.
    /// </summary>
    public class PhotoItem : CollectionItemContext
    {
        public PhotoItem(TourCollection collection, XElement e)
            : base(collection, e)
        {
            File = collection.GetFolderPath() + (string)e.Attribute("file");
        }

        public string File { get; private set; }
    }

    /// <summary>
    /// A video of a collection.
    /// </summary>
    public sealed class MarkerItem : PhotoItem
    {
        public MarkerItem(TourCollection collection, XElement e)
            : base(collection, e)
        {
        }
    }
}
