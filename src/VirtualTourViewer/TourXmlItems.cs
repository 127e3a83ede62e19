/*
 * Data holder for one tour entry. The constructor resolves a numeric link into another
 * collection's link target and loads the entry's image from the collection's folder. Visibility is
 * derived from Height.
 */
namespace VirtualTourViewer
{
    using System.Windows;
    using System.Windows.Media;
    using OlsClassLib.OlsClassLibCore;
    using TourObjects;

    /// <summary>
    /// An item read from the tour's xml, with an optional link to another collection and an image.
    /// </summary>
    public sealed class TourXmlItems
    {
        private ImageSource image;
        private ImageBrush imageBrush;
        private string name;
        private string link;
        private double _Height;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Link
        {
            get { return link; }
            set { link = value; }
        }

        public ImageSource Image
        {
            get { return image; }
            set { image = value; }
        }

        public ImageBrush ImageBrush
        {
            get { return imageBrush; }
            set { imageBrush = value; }
        }

        public double Height
        {
            get { return _Height; }
            set { _Height = value; }
        }

        public Visibility Visibility
        {
            get
            {
                // Any nonzero Height, NaN included, counts as visible, so only a height of exactly
                // 0 collapses the item.
                if (_Height != 0d)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        public TourXmlItems(TourCollection col, string sName, int sHeight, string sLink, string sImageFileName)
        {
            _Height = 20d;
            Name = sName;

            int collectionId;
            // Link stays null unless sLink is an integer naming an existing collection; text such
            // as "abc" or an unknown id leaves it unset. Because Length is read first, sLink must
            // not be null.
            if (sLink.Length > 0 && int.TryParse(sLink, out collectionId))
            {
                TourCollection linked = Tour.Current.GetCollection(collectionId);
                if (linked != null)
                {
                    Link = linked.GetLinkTarget();
                }
            }

            // A zero height collapses the item. Any other value becomes NaN, which lets layout
            // size the item automatically; for example sHeight 15 gives NaN, not 15.
            Height = sHeight == 0 ? 0d : double.NaN;

            if (sImageFileName != null)
            {
                // The path is built by plain concatenation, and no separator is added between the
                // folder path and the file name.
                Image = OlsImage.Load(col.GetFolderPath() + sImageFileName).Image;
            }
        }
    }
}
