/*
 * Declares the same two private fields, a tour collection and a category link, in each of the
 * three sealed partial navigation state classes.
 */
namespace VirtualTourViewer
{
    // The fields of the three navigation states.
    public sealed partial class CategoryNavigationState
    {
        private TourCollection collectionObject;
        private CategoryInfo categoryLink;
    }

    public sealed partial class CollectionNavigationState
    {
        private TourCollection collectionObject;
        private CategoryInfo categoryLink;
    }

    public sealed partial class CollectionPageState
    {
        private TourCollection collectionObject;
        private CategoryInfo categoryLink;
    }
}
