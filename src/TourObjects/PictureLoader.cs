namespace VirtualTourViewer
{
    using System.Collections.ObjectModel;
    using System.Xml.Linq;
    using TourObjects;

    /// <summary>
    /// Reads a picture list (an [id].vtimg.picsz file) into pictures.
    /// </summary>
    public sealed class PictureLoader
    {
        private readonly ObservableCollection<PictureItem> pictures = new ObservableCollection<PictureItem>();

        public ObservableCollection<PictureItem> Pictures
        {
            get { return pictures; }
        }

        /// <summary>
        /// Adds the pictures of the list, whose files lie in the collection's folder; a picture links to the
        /// collection its link names, else to the collection itself.
        /// </summary>
        public void Load(TourCollection collection, XElement e)
        {
            foreach (XElement picture in e.Elements("picture"))
            {
                int link;
                TourCollection target = int.TryParse((string)picture.Attribute("link"), out link) ? Tour.Current.GetCollection(link) : collection;
                pictures.Add(new PictureItem(collection, collection.GetFolderPath() + (string)picture.Attribute("file"), (string)picture.Attribute("title"), target));
            }
        }
    }

    /// <summary>
    /// A picture of a collection.
    /// </summary>
    public sealed class PictureItem
    {
        private readonly TourCollection collection;
        private readonly TourCollection target;

        public PictureItem(TourCollection collection, string fileName, string title, TourCollection target)
        {
            this.collection = collection;
            this.target = target;
            FileName = fileName;
            Title = title;
        }

        public string FileName { get; private set; }

        public string Title { get; private set; }

        /// <summary>
        /// The id of the collection that the picture belongs to.
        /// </summary>
        public int GetObjectId()
        {
            return collection.Id;
        }

        public TourCollection GetTarget()
        {
            return target;
        }

        public string GetFileName()
        {
            return FileName;
        }

        public string GetTitle()
        {
            return Title;
        }
    }
}
