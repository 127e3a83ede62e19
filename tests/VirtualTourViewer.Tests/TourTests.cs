/*
 * Tests how the sample tour folder loads into Tour.Current: its name, language, categories,
 * collections, items, glossary and floor plans. Further tests cover start-item changes, root
 * collections, parsing of links into NavigationArgs, search links and reporting of missing parts.
 * Each test reloads the folder first, because several tests change the shared tour.
 */
using System;
using System.IO;
using System.Linq;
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
            Assert.Equal("Sample House", tour.GetName());
            Assert.Equal("en-US", tour.GetLanguage().Culture);
            Assert.Equal(new[] { 1, 2, 3 }, tour.GetCollections().Keys.OrderBy(id => id));
            Assert.Equal(new[] { "House", "Garden" }, tour.GetCategories().Values.Select(c => c.Title));
            // Looking up a category by key or by title gives the same object.
            Assert.Same(tour.GetCategories()["garden"], tour.GetCategoriesByTitle()["Garden"]);
            Assert.Equal(new[] { 1, 2 }, tour.GetCategories()["house"].Collections.Select(c => c.Id));
            Assert.Equal("garden", tour.GetCollection(3).GetCategoryId());
            Assert.Equal(new[] { "Veranda", "Atrium" }, tour.GetGlossaryEntries().Select(e => e.GetTitle()));
            // Both sides go through GetFullPath, so a relative floor-plan path still compares
            // equal to the expected absolute one.
            Assert.Equal(Path.GetFullPath(Path.Combine("tour", "fi", "ground.jpg")), Path.GetFullPath(tour.FloorPlans.Single().FileName));
            Assert.Equal("Entrance hall", tour.GetCollection(1).Name);
            Assert.True(tour.GetCollection(1).HasPanoramas());
            Assert.False(tour.GetCollection(2).HasPanoramas());
        }

        [Fact]
        public void EachCollectionHasItsItemsAndStartItem()
        {
            TourCollection hall = Tour.Current.GetCollection(1);
            Assert.Equal(new[] { "door", "pictures", "walk" }, hall.GetItems().Select(i => i.Name));
            Assert.IsType<PhotoItem>(hall.GetItems()[0]);
            Assert.IsType<ItemDataContext>(hall.GetItems()[1]);
            Assert.IsType<MarkerItem>(hall.GetItems()[2]);
            // The hall's start item is its "pictures" item, not the first item in the list.
            Assert.Same(hall.GetItem("pictures"), hall.GetStartItem());
            Assert.True(hall.GetStartItem().IsStartItem());
            Assert.False(hall.GetItems()[0].IsStartItem());

            TourCollection veranda = Tour.Current.GetCollection(3);
            Assert.Equal("view", veranda.GetStartItem().Name);
            Assert.True(((ItemDataContext)veranda.GetItem("slides")).IsSlideApp());
        }

        [Fact]
        public void ThePicturesRequestMakesThePicturesItemTheStartItem()
        {
            TourCollection veranda = Tour.Current.GetCollection(3);
            // Making "slides" the start item clears the flag on "view", which had it before.
            veranda.SetStartItem(veranda.GetItem("slides"));

            Assert.Equal("slides", veranda.GetStartItem().Name);
            Assert.False(veranda.GetItem("view").IsStartItem());
            // GetItem gives null for a name the collection lacks.
            Assert.Null(veranda.GetItem("pictures"));
        }

        [Fact]
        public void CollectionsLinkToTheirPageAndKnowTheirRoot()
        {
            TourCollection cloakroom = Tour.Current.GetCollection(2);
            // A collection that is its own root, like 1, returns itself.
            Assert.Same(Tour.Current.GetCollection(1), cloakroom.GetRoot());
            Assert.Same(Tour.Current.GetCollection(1), Tour.Current.GetCollection(1).GetRoot());

            // The link is the collection's target, then "/category", then "?request". Here that
            // yields collectionobjectid 2, the CategoryTitle still escaped as "My%20House", and
            // the request "pic=2".
            NavigationArgs args = NavigationArgs.FromLink(cloakroom.GetLinkTarget() + "/My%20House?pic=2");
            Assert.Equal("2", args.GetQueryString()["collectionobjectid"]);
            Assert.Equal("My%20House", args.GetQueryString()["CategoryTitle"]);
            Assert.Equal("pic=2", args.GetRequest());

            // Rebuilding from Source with a null request keeps the query values and drops the
            // request.
            NavigationArgs back = new NavigationArgs(args.Source, null);
            Assert.Equal(args.GetQueryString(), back.GetQueryString());
            Assert.Null(back.GetRequest());
        }

        [Fact]
        public void SearchLinksOpenTheSearchPage()
        {
            // The search text is encoded before it goes into the link and decoded back from
            // "searchfor", so '&' and '?' survive the trip.
            NavigationArgs args = NavigationArgs.FromLink("search/" + ResourceHelper.EncodeText("hall & stairs?"));

            Assert.StartsWith("/pages/searchpage.xaml?", args.Source.OriginalString);
            Assert.Equal("hall & stairs?", ResourceHelper.DecodeText(args.GetQueryString()["searchfor"]));
            Assert.Null(args.GetRequest());
        }

        [Fact]
        public void MissingPartsOfTheTourAreReported()
        {
            // An unknown collection id gives null, while a missing XML file throws
            // FileNotFoundException.
            Assert.Null(Tour.Current.GetCollection(99));
            Assert.Throws<FileNotFoundException>(() => Tour.LoadXml("missing.vtimg.picsz", (e, sender) => { }));
        }
    }
}
