/*
 * Journal state that holds a tour collection and a category link for later navigation. Its Image
 * property is computed from the collection each time it is read.
 */
namespace VirtualTourViewer
{
    using System;
    using System.Windows.Media;
    using System.Windows.Navigation;

    [Serializable]
    public sealed partial class CollectionNavigationState : CustomContentState
    {
        public TourCollection CollectionObject
        {
            get { return collectionObject; }
            private set { collectionObject = value; }
        }

        public CategoryInfo CategoryLink
        {
            get { return categoryLink; }
            private set { categoryLink = value; }
        }

        public ImageSource Image
        {
            // A null collection makes this getter throw NullReferenceException, because the image
            // is not cached.
            get { return CollectionObject.Image; }
        }

        /// <summary>
        /// Stores both arguments as passed; null is accepted here, and the private setters allow no
        /// public reassignment.
        /// </summary>
        public CollectionNavigationState(TourCollection newCollectionObject, CategoryInfo newCategoryLink)
        {
            CollectionObject = newCollectionObject;
            CategoryLink = newCategoryLink;
        }

        /// <summary>
        /// The override has an empty body, so replaying this state performs no navigation work.
        /// </summary>
        public override void Replay(NavigationService navigationService, NavigationMode mode)
        {
        }
    }
}
