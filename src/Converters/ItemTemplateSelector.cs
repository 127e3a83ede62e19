/*
 * Picks a data template from each item's runtime type: marker items get MarkerTemplate, photo
 * items PhotoTemplate, and anything else DefaultTemplate, all three set from outside.
 */
using System.Windows.Controls;
using System.Windows;
using TourObjects;

namespace VirtualTourViewer
{
    /// <summary>
    /// Class to decide what controls to load to the screen
    /// </summary>
    public sealed class ItemTemplateSelector : System.Windows.Controls.DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Marker is tested first, so a type passing both checks would get MarkerTemplate.
            if (item is MarkerItem)
            {
                return MarkerTemplate;
            }
            else if (item is PhotoItem)
            {
                return PhotoTemplate;
            }
            return DefaultTemplate;
        }

        public DataTemplate PhotoTemplate { get; set; }
        public DataTemplate DefaultTemplate { get; set; }
        public DataTemplate MarkerTemplate { get; set; }
    }
}
