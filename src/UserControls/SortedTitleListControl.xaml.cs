using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TourObjects;

namespace VirtualTourViewer
{
    public sealed partial class SortedTitleListControl : UserControl
    {
        /// <summary>
        /// Gets the entries sorted by title
        /// </summary>
        public IEnumerable<GlossaryEntry> SortedTitles
        {
            // The query runs again on each read, so the list always follows the current glossary
            // entries.
            get
            {
                return from entry in Tour.Current.GetGlossaryEntries() orderby entry.GetTitle() ascending select entry;
            }
        }

        /// <summary>
        /// method to load the control
        /// </summary>
        public SortedTitleListControl()
        {
            // The control binds to itself, so bindings in its markup can reach SortedTitles.
            InitializeComponent();

            // Set the list box binding
            this.DataContext = this;
        }
    }
}
