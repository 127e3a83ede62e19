namespace VirtualTourViewer
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Media;

    public static class StringDecoder
    {
        public static string Decode(string text)
        {
            char[] chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                chars[i] = (char)(chars[i] ^ 0x3F);
            }
            return new string(chars);
        }
    }

    public static class ResourceHelper
    {
        public static string EncodeText(string text)
        {
            return Uri.EscapeDataString(text);
        }

        public static string DecodeText(string text)
        {
            return Uri.UnescapeDataString(text);
        }
    }

    public static class VisualTreeHelpers
    {
        /// <summary>
        /// The element itself or its nearest parent of type T.
        /// </summary>
        public static T FindAncestor<T>(DependencyObject element) where T : DependencyObject
        {
            while (element != null && !(element is T))
            {
                element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }
            return (T)element;
        }

        /// <summary>
        /// The first element of type T in the visual tree below and including the given one.
        /// </summary>
        public static T FindDescendant<T>(DependencyObject element) where T : DependencyObject
        {
            if (element is T)
            {
                return (T)element;
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                T found = FindDescendant<T>(VisualTreeHelper.GetChild(element, i));
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    internal static class WindowStyleHelper
    {
        private const int StyleIndex = -16;

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr handle, int index);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr handle, int index, int value);

        public static void ChangeStyle(IntPtr handle, int remove, int add)
        {
            SetWindowLong(handle, StyleIndex, GetWindowLong(handle, StyleIndex) & ~remove | add);
        }
    }

    /// <summary>
    /// The element that the hotspot values of HotspotExtensions attach to.
    /// </summary>
    public sealed class HotspotElement : DependencyObject
    {
    }

    /// <summary>
    /// A link to a part of the tour, shown by TourDetailsConverter.
    /// </summary>
    public sealed class TourLink
    {
        public string Title { get; set; }

        public string Prefix { get; set; }

        public string Suffix { get; set; }

        public ImageSource Icon { get; set; }
    }
}
