/*
 * Reads the tour.xml of a tour folder into one static current tour and serves its parts to the
 * viewer. Load creates the tour, publishes it as Current, then parses the root: name, culture,
 * image files, floor plans, glossary entries, and categories with their nested collections. Paths
 * are built on the content folder, which always ends in a separator. Images and slides are built
 * lazily on first request and cached, and the collection whose pictures are shown is shared state
 * set through SetCollectionObject.
 */
namespace TourObjects
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Media;
    using System.Xml.Linq;
    using VirtualTourViewer;
    using OlsClassLib.OlsClassLibCore;

    /// <summary>
    /// The tour shown by the viewer, read from the tour.xml at the root of its folder.
    /// </summary>
    public sealed class Tour
    {
        private readonly string contentFolder;
        private readonly Dictionary<int, TourCollection> collections = new Dictionary<int, TourCollection>();
        private readonly Dictionary<string, CategoryInfo> categoriesById = new Dictionary<string, CategoryInfo>();
        private readonly Dictionary<string, CategoryInfo> categoriesByTitle = new Dictionary<string, CategoryInfo>();
        private readonly List<GlossaryEntry> glossaryEntries = new List<GlossaryEntry>();
        private readonly List<FloorPlan> floorPlans = new List<FloorPlan>();
        private readonly Dictionary<string, string> imageFiles = new Dictionary<string, string>();
        private Dictionary<string, ImageSource> images;
        private PictureLoader slideLoader;
        private TourCollection collectionObject;
        private TourLanguage language;
        private string name;

        private Tour(string folder)
        {
            // For folder C:\Tours\A\ or C:\Tours\A the result is C:\Tours\A\ either way; trimming
            // first keeps the separator from doubling, so file names can be appended directly.
            contentFolder = Path.TrimEndingDirectorySeparator(Path.GetFullPath(folder)) + Path.DirectorySeparatorChar;
        }

        public static Tour Current { get; private set; }

        public List<FloorPlan> FloorPlans
        {
            get { return floorPlans; }
        }

        /// <summary>
        /// Loads the tour of the folder as the current tour.
        /// </summary>
        public static void Load(string folder)
        {
            Current = new Tour(folder);
            // Current is set before parsing because LoadXml reads the folder from Current.
            LoadXml("tour.xml", Current.ProcessTour);
        }

        /// <summary>
        /// Reads an xml file of the current tour's folder and hands its root to the handler.
        /// </summary>
        public static void LoadXml(string file, ProcessXml handler)
        {
            // The file name is appended to the content folder, so it may include subfolders; the
            // handler gets the root element and the current tour as sender.
            handler(XDocument.Load(Current.GetContentFolder() + file).Root, Current);
        }

        private void ProcessTour(XElement e, object sender)
        {
            name = (string)e.Attribute("name");
            language = new TourLanguage((string)e.Attribute("culture"));
            foreach (XElement image in e.Elements("image"))
            {
                // Dictionary.Add throws on a duplicate image id, which aborts the load.
                imageFiles.Add((string)image.Attribute("id"), contentFolder + (string)image.Attribute("file"));
            }
            foreach (XElement plan in e.Elements("floorplan"))
            {
                floorPlans.Add(new FloorPlan((string)plan.Attribute("title"), contentFolder + (string)plan.Attribute("file")));
            }
            foreach (XElement entry in e.Elements("glossary"))
            {
                glossaryEntries.Add(new GlossaryEntry((string)entry.Attribute("title"), (string)entry.Attribute("text")));
            }
            foreach (XElement category in e.Elements("category"))
            {
                CategoryInfo info = new CategoryInfo((string)category.Attribute("id"), (string)category.Attribute("title"));
                // Both maps hold the same CategoryInfo, and a duplicate id or a duplicate title
                // throws.
                categoriesById.Add(info.Id, info);
                categoriesByTitle.Add(info.Title, info);
                // Descendants flattens nesting: collections at any depth join the category's list
                // in document order, so a parent collection is already registered when its
                // children are reached.
                foreach (XElement collection in category.Descendants("collection"))
                {
                    // Only a collection directly inside another collection gets a parent; one
                    // directly under the category, or under any other element, gets null and is
                    // its own root.
                    TourCollection parent = collection.Parent.Name == "collection" ? collections[(int)collection.Parent.Attribute("id")] : null;
                    TourCollection tourCollection = new TourCollection(collection, info.Id, parent);
                    // A collection id must be unique across the whole tour, not just within the
                    // category, or Add throws.
                    collections.Add(tourCollection.Id, tourCollection);
                    info.Collections.Add(tourCollection);
                }
            }
        }

        public string GetContentFolder()
        {
            return contentFolder;
        }

        public string GetImagesFolder()
        {
            return contentFolder + "images" + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// The tour's folder as a URI, the base of the files that the pages show by URI.
        /// </summary>
        public string GetContentUri()
        {
            return new System.Uri(contentFolder).AbsoluteUri;
        }

        /// <summary>
        /// Whether the tour's folder can still be reached.
        /// </summary>
        public bool IsAvailable()
        {
            // Checked anew on each call, so it reflects the folder's current state rather than its
            // state at load.
            return Directory.Exists(contentFolder);
        }

        public string GetName()
        {
            return name;
        }

        public TourLanguage GetLanguage()
        {
            return language;
        }

        public Dictionary<int, TourCollection> GetCollections()
        {
            return collections;
        }

        /// <summary>
        /// The collection of that id, or null where the tour has none.
        /// </summary>
        public TourCollection GetCollection(int id)
        {
            TourCollection collection;
            // TryGetValue leaves collection null when the id is absent, so unknown links raise no
            // exception here.
            collections.TryGetValue(id, out collection);
            return collection;
        }

        public Dictionary<string, CategoryInfo> GetCategories()
        {
            return categoriesById;
        }

        public Dictionary<string, CategoryInfo> GetCategoriesByTitle()
        {
            return categoriesByTitle;
        }

        public List<GlossaryEntry> GetGlossaryEntries()
        {
            return glossaryEntries;
        }

        public Dictionary<string, ImageSource> GetImages()
        {
            // Built once, on the first call, by loading every image listed in tour.xml; if a load
            // throws, images stays null and the next call tries again.
            if (images == null)
            {
                images = imageFiles.ToDictionary(image => image.Key, image => (ImageSource)OlsImage.Load(image.Value).Image);
            }
            return images;
        }

        /// <summary>
        /// The collection whose pictures are being shown.
        /// </summary>
        public TourCollection GetCollectionObject()
        {
            // Null until SetCollectionObject is called, as ItemDataContext.SetCurrentObject does.
            return collectionObject;
        }

        public void SetCollectionObject(TourCollection collection)
        {
            collectionObject = collection;
        }

        /// <summary>
        /// The slides of the tour: one picture for each collection, linked to it.
        /// </summary>
        public PictureLoader GetSlideLoader()
        {
            // Built once and reused, so all callers share the same picture collection; each slide
            // uses the collection's image file and name and links to the collection itself.
            if (slideLoader == null)
            {
                slideLoader = new PictureLoader();
                foreach (TourCollection collection in collections.Values)
                {
                    slideLoader.Pictures.Add(new PictureItem(collection, collection.ImageFile, collection.Name, collection));
                }
            }
            return slideLoader;
        }
    }

    public sealed class TourLanguage
    {
        public TourLanguage(string culture)
        {
            Culture = culture;
        }

        public string Culture { get; private set; }
    }
}

namespace VirtualTourViewer
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Xml.Linq;

    /// <summary>
    /// Load and LoadXml pass the current tour as sender.
    /// </summary>
    public delegate void ProcessXml(XElement e, object sender);

    public delegate void ArrangeHandler(ObservableCollection<PictureItem> pictures, ItemDataContext sender);

    public delegate void CollectionChangedHandler(ObservableCollection<Panorama> panoramas);

    public enum ToggleState
    {
        Disabled,
        Enabled,
        Active
    }

    public sealed class CategoryInfo
    {
        public CategoryInfo(string id, string title)
        {
            Id = id;
            Title = title;
            Collections = new List<TourCollection>();
        }

        public string Id { get; private set; }

        public string Title { get; private set; }

        /// <summary>
        /// Filled by ProcessTour with every collection found under the category, nested ones
        /// included.
        /// </summary>
        public List<TourCollection> Collections { get; private set; }
    }

    public sealed class GlossaryEntry
    {
        public GlossaryEntry(string title, string text)
        {
            Title = title;
            Text = text;
        }

        public string Title { get; private set; }

        public string Text { get; private set; }

        public string GetTitle()
        {
            return Title;
        }
    }

    public sealed class FloorPlan
    {
        public FloorPlan(string title, string fileName)
        {
            Title = title;
            FileName = fileName;
        }

        public string Title { get; private set; }

        public string FileName { get; private set; }
    }
}
