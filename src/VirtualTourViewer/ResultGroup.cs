/*
 * Base group for search results; each instance starts with an empty observable list of formatted
 * text entries.
 */
namespace VirtualTourViewer
{
    using System.Collections.ObjectModel;

    public partial class ResultGroup
    {
        private ObservableCollection<FormattedTextBuilder> items;

        public ResultGroup()
        {
            Items = new ObservableCollection<FormattedTextBuilder>();
        }
    }
}
