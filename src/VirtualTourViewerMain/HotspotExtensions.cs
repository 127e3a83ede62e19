/*
 * Adds extension getters and setters that store a visibility, a link, a hover image and a
 * collection object id on hotspot elements through dependency properties registered for
 * HotspotElement, with names produced at runtime by StringDecoder.Decode. Each Set method writes
 * its property and each Get method reads it back, except SetHeight, which can only collapse the
 * stored hotspot visibility.
 */
using System.Windows;
using System.Windows.Media;

namespace VirtualTourViewer
{
    /// <summary>
    /// Values attached to the hotspot elements
    /// </summary>
    internal static class HotspotExtensions
    {
        /// <summary>
        /// Defaults to Visible, so GetHeight reports Visible until SetHeight is called with zero.
        /// </summary>
        public static readonly DependencyProperty HotspotVisibilityProperty =
            DependencyProperty.Register(StringDecoder.Decode("iVLV]VSVKF"), typeof(Visibility), typeof(HotspotElement), new PropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty HotspotLinkProperty =
            DependencyProperty.Register(StringDecoder.Decode("sVQT"), typeof(string), typeof(HotspotElement), null);

        public static readonly DependencyProperty HoverImageProperty =
            DependencyProperty.Register(StringDecoder.Decode("vR^XZ"), typeof(ImageSource), typeof(HotspotElement), null);

        /// <summary>
        /// No metadata is given, so an unset id reads back as 0.
        /// </summary>
        public static readonly DependencyProperty CollectionObjectIdProperty =
            DependencyProperty.Register(StringDecoder.Decode("|PSSZ\\KVPQp]UZ\\Kv{"), typeof(int), typeof(HotspotElement), null);

        public static void SetHeight(this HotspotElement element, int height)
        {
            // Any non-zero height leaves the stored visibility unchanged; for example SetHeight(0)
            // then SetHeight(40) still leaves it Collapsed.
            if (height == 0)
            {
                element.SetValue(HotspotVisibilityProperty, Visibility.Collapsed);
            }
        }

        public static Visibility GetHeight(this HotspotElement element)
        {
            return (Visibility)element.GetValue(HotspotVisibilityProperty);
        }

        public static void SetLink(this HotspotElement element, string link)
        {
            element.SetValue(HotspotLinkProperty, link);
        }

        public static string GetLink(this HotspotElement element)
        {
            return (string)element.GetValue(HotspotLinkProperty);
        }

        public static void SetHoverImg1(this HotspotElement element, ImageSource image)
        {
            element.SetValue(HoverImageProperty, image);
        }

        public static ImageSource GetHoverImg1(this HotspotElement element)
        {
            // Uses as, so an unset or non-image value comes back as null instead of throwing.
            return element.GetValue(HoverImageProperty) as ImageSource;
        }

        public static void SetCollectionObjectID(this HotspotElement element, int id)
        {
            element.SetValue(CollectionObjectIdProperty, id);
        }

        public static int GetCollectionObjectID(this HotspotElement element)
        {
            return (int)element.GetValue(CollectionObjectIdProperty);
        }
    }
}
