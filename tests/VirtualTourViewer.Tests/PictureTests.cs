/*
 * Checks how picture lists are loaded and cached. PictureLoader reads an XML element for a
 * collection, and a gallery or slide-show item hands its list to a callback together with itself
 * as sender. Each test reloads the "tour" folder in the constructor, so cached lists and the
 * current collection start fresh.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TourObjects;
using Xunit;

namespace VirtualTourViewer.Tests
{
    public class PictureTests
    {
        public PictureTests()
        {
            // Tour.Load replaces the static Tour.Current, so each test starts from a tour loaded
            // from disk.
            Tour.Load("tour");
        }

        [Fact]
        public void LoadsAPictureListInOrderWithItsFilesAndTargets()
        {
            TourCollection hall = Tour.Current.GetCollection(1);
            PictureLoader loader = new PictureLoader();
            // LoadXml reads the named file and passes its root element to the callback, where the
            // loader turns it into pictures for the hall.
            Tour.LoadXml("hall.vtimg.picsz", (e, sender) => loader.Load(hall, e));

            Assert.Equal(new[] { "The hall", "The stairs", "To the cloakroom" }, loader.Pictures.Select(p => p.GetTitle()));
            Assert.Equal(Path.GetFullPath(Path.Combine("tour", "images", "stairs.jpg")), loader.Pictures[1].GetFileName());
            // The first two pictures point back to collection 1 and the third to collection 2, so
            // a picture's target can differ from its owning object id checked next.
            Assert.Equal(new[] { 1, 1, 2 }, loader.Pictures.Select(p => p.GetTarget().Id));
            Assert.All(loader.Pictures, p => Assert.Equal(1, p.GetObjectId()));
        }

        [Fact]
        public void AGalleryLoadsItsPictureListOnce()
        {
            ItemDataContext gallery = (ItemDataContext)Tour.Current.GetCollection(2).GetStartItem();
            PictureItem first = null;
            gallery.LoadPictures(null, (pictures, sender) => first = pictures.Single());
            // The second call must get the same instance as the first, which shows the list is
            // loaded once and then reused.
            gallery.LoadPictures(null, (pictures, sender) => Assert.Same(first, pictures.Single()));

            Assert.Equal("The cloakroom", first.Title);
            Assert.Same(Tour.Current.GetCollection(2), first.GetTarget());
        }

        [Fact]
        public void AGivenLoaderReplacesThePictures()
        {
            ItemDataContext gallery = (ItemDataContext)Tour.Current.GetCollection(2).GetStartItem();
            PictureLoader loader = new PictureLoader();
            loader.Load(Tour.Current.GetCollection(2), XElement.Parse("<pictures><picture file='a.jpg' title='A' /><picture file='b.jpg' title='B' /></pictures>"));

            ItemDataContext handed = null;
            // A loader passed in replaces the gallery's list, and the callback's sender is the
            // gallery itself.
            gallery.LoadPictures(loader, (pictures, sender) => handed = sender);
            // A later call with null keeps the replaced list, so the result is the loader's own
            // list instance.
            gallery.LoadPictures(null, (pictures, sender) => Assert.Same(loader.Pictures, pictures));
            Assert.Same(gallery, handed);
        }

        [Fact]
        public void TheSlidesShowEachCollectionOfTheTour()
        {
            ItemDataContext slides = (ItemDataContext)Tour.Current.GetCollection(3).GetItem("slides");
            slides.LoadPictures(null, (pictures, sender) =>
            {
                // Slides get one picture per collection, in id order 1, 2, 3, titled with the
                // collection names.
                Assert.Equal(new[] { "Entrance hall", "Cloakroom", "Veranda" }, pictures.Select(p => p.Title));
                Assert.Equal(new[] { 1, 2, 3 }, pictures.Select(p => p.GetTarget().Id));
                Assert.EndsWith("cloakroom.jpg", pictures[1].FileName);
            });
        }

        [Fact]
        public void TheGalleryIndexAndCurrentObjectFollowTheSelection()
        {
            ItemDataContext gallery = (ItemDataContext)Tour.Current.GetCollection(1).GetStartItem();
            string changed = null;
            ((INotifyPropertyChanged)gallery).PropertyChanged += (sender, e) => changed = e.PropertyName;

            // Setting the index raises PropertyChanged with the name "Index".
            gallery.SetIndex(2);
            Assert.Equal(2, gallery.GetIndex());
            Assert.Equal("Index", changed);

            // Selecting object 2 changes the tour's current collection and not only the gallery.
            gallery.SetCurrentObject(2);
            Assert.Same(Tour.Current.GetCollection(2), Tour.Current.GetCollectionObject());
        }
    }
}
