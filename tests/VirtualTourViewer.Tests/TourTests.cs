using System;
using System.IO;
using System.Linq;
using ___codefort;
using TourObjects;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VirtualTourViewer.Tests
{
    public class TourTests
    {
        public TourTests()
        {
            Tour.Load("tour");
        }

        [Fact]
        public void LoadsTheTourFolder()
        {
            Tour tour = Tour.Current;
            Assert.Equal("Sample House", tour.__nb78d05ac5d3b6c7ac4cb5494());
            Assert.Equal("en-US", tour.GetLanguage().Culture);
            Assert.Equal(new[] { 1, 2, 3 }, tour.GetCollections().Keys.OrderBy(id => id));
            Assert.Equal(new[] { "House", "Garden" }, tour.__n52ce5e8326700a9202663ae9().Values.Select(c => c.Title));
            Assert.Same(tour.__n52ce5e8326700a9202663ae9()["garden"], tour.__ne03d7c44fa4e0b7da52039be()["Garden"]);
            Assert.Equal(new[] { 1, 2 }, tour.__n52ce5e8326700a9202663ae9()["house"].Collections.Select(c => c.Id));
            Assert.Equal("garden", tour.GetCollection(3).__nac20f73f452d16a065f5b4e0());
            Assert.Equal(new[] { "Veranda", "Atrium" }, tour.GetGlossaryEntries().Select(e => e.GetTitle()));
            Assert.Equal(Path.GetFullPath(Path.Combine("tour", "fi", "ground.jpg")), Path.GetFullPath(tour.FloorPlans.Single().FileName));
            Assert.Equal("Entrance hall", tour.GetCollection(1).Name);
            Assert.True(tour.GetCollection(1).__n4ee5ebf7013938ac0ec40570());
            Assert.False(tour.GetCollection(2).__n4ee5ebf7013938ac0ec40570());
        }

        [Fact]
        public void EachCollectionHasItsItemsAndStartItem()
        {
            TourCollection hall = Tour.Current.GetCollection(1);
            Assert.Equal(new[] { "door", "pictures", "walk" }, hall.__nab44a0b6198cf5d9b98ba842().Select(i => i.Name));
            Assert.IsType<PhotoItem>(hall.__nab44a0b6198cf5d9b98ba842()[0]);
            Assert.IsType<ItemDataContext>(hall.__nab44a0b6198cf5d9b98ba842()[1]);
            Assert.IsType<MarkerItem>(hall.__nab44a0b6198cf5d9b98ba842()[2]);
            Assert.Same(hall.__ne63edea242807469604c6824("pictures"), hall.GetStartItem());
            Assert.True(hall.GetStartItem().__n596c1c84e6258711a90c5377());
            Assert.False(hall.__nab44a0b6198cf5d9b98ba842()[0].__n596c1c84e6258711a90c5377());

            TourCollection veranda = Tour.Current.GetCollection(3);
            Assert.Equal("view", veranda.GetStartItem().Name);
            Assert.True(((ItemDataContext)veranda.__ne63edea242807469604c6824("slides")).IsSlideApp());
        }

        [Fact]
        public void ThePicturesRequestMakesThePicturesItemTheStartItem()
        {
            TourCollection veranda = Tour.Current.GetCollection(3);
            veranda.__n93c72956a3ed073b229fe803(veranda.__ne63edea242807469604c6824("slides"));

            Assert.Equal("slides", veranda.GetStartItem().Name);
            Assert.False(veranda.__ne63edea242807469604c6824("view").__n596c1c84e6258711a90c5377());
            Assert.Null(veranda.__ne63edea242807469604c6824("pictures"));
        }

        [Fact]
        public void CollectionsLinkToTheirPageAndKnowTheirRoot()
        {
            TourCollection cloakroom = Tour.Current.GetCollection(2);
            Assert.Same(Tour.Current.GetCollection(1), cloakroom.GetRoot());
            Assert.Same(Tour.Current.GetCollection(1), Tour.Current.GetCollection(1).GetRoot());

            NavigationArgs args = NavigationArgs.FromLink(cloakroom.GetLinkTarget() + "/My%20House?pic=2");
            Assert.Equal("2", args.GetQueryString()["collectionobjectid"]);
            Assert.Equal("My%20House", args.GetQueryString()["CategoryTitle"]);
            Assert.Equal("pic=2", args.__n7362506d6a17ac02650c736a());

            NavigationArgs back = new NavigationArgs(args.Source, null);
            Assert.Equal(args.GetQueryString(), back.GetQueryString());
            Assert.Null(back.__n7362506d6a17ac02650c736a());
        }

        [Fact]
        public void SearchLinksOpenTheSearchPage()
        {
            NavigationArgs args = NavigationArgs.FromLink("search/" + ResourceHelper.EncodeText("hall & stairs?"));

            Assert.StartsWith("/pages/searchpage.xaml?", args.Source.OriginalString);
            Assert.Equal("hall & stairs?", ResourceHelper.DecodeText(args.GetQueryString()["searchfor"]));
            Assert.Null(args.__n7362506d6a17ac02650c736a());
        }

        [Fact]
        public void MissingPartsOfTheTourAreReported()
        {
            Assert.Null(Tour.Current.GetCollection(99));
            Assert.Throws<FileNotFoundException>(() => Tour.LoadXml("missing.vtimg.picsz", (e, sender) => { }));
        }
    }
}
