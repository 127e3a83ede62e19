/*
 * Value converter that removes underscores from bound text and turns non-string input into an
 * empty string.
 */
namespace VirtualTourViewer
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;

    /// <summary>
    /// Removes every underscore from a string.
    /// </summary>
    public sealed class UnderscoreStripConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = value as string;
            // Null or a non-string value gives an empty string, not null.
            if (text == null)
            {
                return "";
            }

            // Each pass finds the first remaining underscore and removes it, so every underscore
            // goes. Example: "a_b__c" becomes "abc" after three passes.
            while (text.Contains('_'))
            {
                text = text.Remove(text.IndexOf('_'), 1);
            }
            return text;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
