namespace ___codefort
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;

    // The call proxies of the mangled files: each runs the one operation that its callers name by their operands and tag.
    public static class DisposeHelper
    {
        public const int DisposeTagSecond = 2, DisposeTagThird = 3, DisposeTagFourth = 4, DisposeTagFifth = 5, DisposeTagSixth = 6, DisposeTagSeventh = 7;

        public static void akz(object target, int tag)
        {
            switch (tag)
            {
                case DisposeTagSecond: ((Window)target).ShowDialog(); break;
                case DisposeTagThird: ((DispatcherTimer)target).Start(); break;
                case DisposeTagFourth: ((DispatcherTimer)target).Stop(); break;
                case DisposeTagFifth: ((UIElementCollection)target).Clear(); break;
                case DisposeTagSixth: ((Storyboard)target).Stop(); break;
                case DisposeTagSeventh: ((Storyboard)target).Begin(); break;
            }
        }
    }

    public static class Holder2
    {
        public const int Instance2A = 0, Instance2B = 1;

        public static DependencyObject aon(object source, int tag)
        {
            return tag == Instance2A ? ((HitTestResult)source).VisualHit : ((DataTemplate)source).LoadContent();
        }
    }

    public static class ValueAccessor
    {
        public const int ValueTagThird = 3, ValueTagFifth = 5;

        public static object ali(object source, int tag)
        {
            if (tag == ValueTagFifth)
            {
                return ((RoutedEventArgs)source).OriginalSource;
            }
            ((Control)source).ApplyTemplate();
            return VisualTreeHelper.GetChild((Control)source, 0);
        }
    }

    public static class Holder59
    {
        public const int Instance59B = 0, Instance59C = 1;

        public static void auc(Border border, Brush brush, int tag)
        {
            if (tag == Instance59B)
            {
                border.Background = brush;
            }
            else
            {
                border.BorderBrush = brush;
            }
        }
    }

    public static class Holder60 { public const int Instance60 = 0; public static UIElementCollection aue(Panel panel, int tag) { return panel.Children; } }
    public static class Holder61 { public const int Instance61 = 0; public static void aug(UIElementCollection children, UIElement element, int tag) { children.Add(element); } }
    public static class Holder69 { public const int Instance69 = 0; public static UIElement auw(UIElementCollection children, int index, int tag) { return children[index]; } }
    public static class Holder73 { public const int Instance73 = 0; public static void ave(UIElementCollection children, UIElement element, int tag) { children.Remove(element); } }
    public static class Holder68 { public const int Instance68 = 0; public static DataTemplate auu(DataTemplateSelector selector, object item, DependencyObject container, int tag) { return selector.SelectTemplate(item, container); } }
    public static class ObjectAssignHelper { public const int AssignTagThird = 3; public static void amu(ContentPresenter presenter, object content, int tag) { presenter.Content = content; } }
    public static class Holder70 { public const int Instance70 = 0; public static Exception auy(string message, int tag) { return new InvalidOperationException(message); } }
    public static class Holder71 { public const int Instance71 = 0; public static UIElement ava(Border border, int tag) { return border.Child; } }
    public static class Holder72 { public const int Instance72 = 0; public static double avc(FrameworkElement element, int tag) { return element.ActualWidth; } }
    public static class Holder36 { public const int Instance36 = 0; public static bool? aru(ToggleButton toggle, int tag) { return toggle.IsChecked; } }
    public static class Holder37 { public const int Instance37 = 0; public static void arw(ToggleButton toggle, bool? value, int tag) { toggle.IsChecked = value; } }
    public static class Holder77 { public const int Instance77 = 0; public static TimelineCollection avm(Storyboard storyboard, int tag) { return storyboard.Children; } }
    public static class Holder78 { public const int Instance78 = 0; public static Timeline avo(TimelineCollection timelines, int index, int tag) { return timelines[index]; } }
    public static class Holder79 { public const int Instance79 = 0; public static void avq(DependencyObject timeline, DependencyObject target, int tag) { Storyboard.SetTarget(timeline, target); } }
    public static class Holder80 { public const int Instance80 = 0; public static DoubleKeyFrameCollection avs(DoubleAnimationUsingKeyFrames animation, int tag) { return animation.KeyFrames; } }
    public static class Holder81 { public const int Instance81 = 0; public static DoubleKeyFrame avu(DoubleKeyFrameCollection frames, int index, int tag) { return frames[index]; } }
    public static class Holder56 { public const int Instance56B = 0; public static void atr(DoubleKeyFrame frame, double value, int tag) { frame.Value = value; } }
    public static class Holder90 { public const int Instance90 = 0; public static DependencyObject awn(FrameworkElement element, int tag) { return element.TemplatedParent; } }
    public static class Holder91 { public const int Instance91A = 0; public static void awr(UIElement element, int zIndex, int tag) { Panel.SetZIndex(element, zIndex); } }
    public static class KeyHolderE { public const int KeyTagTenth = 10; public static void aoi(Storyboard storyboard, EventHandler handler, int tag) { storyboard.Completed += handler; } }
    public static class SplashScreenHelper { public const int SplashTagSecond = 2; public static void anc(RoutedEventArgs e, bool handled, int tag) { e.Handled = handled; } }
    public static class Holder85 { public const int Instance85 = 0; public static string[] awc(string text, char[] separators, int tag) { return text.Split(separators); } }
    public static class Holder9 { public const int Instance9A = 0; public static bool apn(string first, string second, int tag) { return string.Equals(first, second); } }
    public static class Holder86 { public const int Instance86 = 0; public static int Invoke(string text, int tag) { return int.Parse(text); } }
    public static class Holder43 { public const int Instance43 = 0; public static bool Invoke(string text, ref int value, int tag) { return int.TryParse(text, out value); } }
    public static class Holder87 { public const int Instance87 = 0; public static string awg(string text, int tag) { return Uri.UnescapeDataString(text); } }
    public static class StringTags { public const int NullStringTag = 0; public static bool Invoke(string text, int tag) { return string.IsNullOrWhiteSpace(text); } }
    public static class ConcatHelper { public const int ConcatTagSecond = 2; public static string Invoke(string first, string second, int tag) { return string.Concat(first, second); } }
    public static class ThemeFileReader { public const int ThemeFileTag = 0; public static string Invoke(string first, string second, string third, int tag) { return string.Concat(first, second, third); } }
    public static class Holder67 { public const int Instance67 = 0; public static string Invoke(object first, object second, object third, int tag) { return string.Concat(first, second, third); } }
    public static class Holder94 { public const int Instance94 = 0; public static string Invoke(string first, string second, string third, string fourth, int tag) { return string.Concat(first, second, third, fourth); } }
    public static class Holder95 { public const int Instance95 = 0; public static StringReader Invoke(string text, int tag) { return new StringReader(text); } }
    public static class ResourceFinder { public const int resourceFinderKey = 0; public static object Invoke(ResourceDictionary resources, object key, int tag) { return resources[key]; } }
    public static class DocumentResourceKeys { public const int ResourcesOwnerKey = 0; public static ResourceDictionary Invoke(Application application, int tag) { return application.Resources; } }
    public static class ExceptionInfoHelper { public const int ExceptionTagThird = 3; public static string Invoke(TextBox textBox, int tag) { return textBox.Text; } }
    public static class Holder17 { public const int Instance17 = 0; public static Key Invoke(KeyEventArgs e, int tag) { return e.Key; } }
    public static class Holder42 { public const int Instance42C = 0; public static int Invoke(Selector selector, int tag) { return selector.SelectedIndex; } }
    public static class Holder8 { public const int Instance8 = 0; public static DependencyProperty Invoke(string name, Type propertyType, Type ownerType, PropertyMetadata metadata, int tag) { return DependencyProperty.Register(name, propertyType, ownerType, metadata); } }
    public static class Holder5 { public const int Instance5 = 0; public static Type Invoke(RuntimeTypeHandle handle, int tag) { return Type.GetTypeFromHandle(handle); } }
    public static class Holder96 { public const int Instance96 = 0; public static PropertyMetadata Invoke(object defaultValue, int tag) { return new PropertyMetadata(defaultValue); } }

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
        public static T __nc195e31b6437d892278cb9d9<T>(DependencyObject element) where T : DependencyObject
        {
            if (element is T)
            {
                return (T)element;
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                T found = __nc195e31b6437d892278cb9d9<T>(VisualTreeHelper.GetChild(element, i));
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
