namespace VirtualTourViewer
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Navigation;
    using Lucene.Net.Analysis;
    using Lucene.Net.Analysis.Core;
    using Lucene.Net.Analysis.Standard;
    using Lucene.Net.Documents;
    using Lucene.Net.Index;
    using Lucene.Net.QueryParsers.Classic;
    using Lucene.Net.Search;
    using Lucene.Net.Store;
    using Lucene.Net.Util;

    // The full-text search of SearchPage, handed on to Lucene.Net.
    public interface ISearchEngine
    {
        SearchResults Search(Query query);
    }

    /// <summary>
    /// Searches the index in a folder of the tour.
    /// </summary>
    public sealed class SearchEngine : ISearchEngine
    {
        private readonly string indexFolder;

        public SearchEngine(string indexFolder)
        {
            this.indexFolder = indexFolder;
        }

        public SearchResults Search(Query query)
        {
            using (DirectoryReader reader = DirectoryReader.Open(FSDirectory.Open(indexFolder)))
            {
                IndexSearcher searcher = new IndexSearcher(reader);
                return new SearchResults(searcher.Search(query, Math.Max(1, reader.MaxDoc)).ScoreDocs.Select(hit => searcher.Doc(hit.Doc)).ToList());
            }
        }
    }

    /// <summary>
    /// The documents found, best first.
    /// </summary>
    public sealed class SearchResults
    {
        private readonly List<Document> documents;

        public SearchResults(List<Document> documents)
        {
            this.documents = documents;
        }

        public int Count()
        {
            return documents.Count;
        }

        public Document GetDocument(int index)
        {
            return documents[index];
        }
    }

    /// <summary>
    /// Splits the text of the index and of the queries into lower-case words.
    /// </summary>
    public sealed class DocumentReader : Analyzer
    {
        protected override TokenStreamComponents CreateComponents(string fieldName, TextReader reader)
        {
            Tokenizer source = new StandardTokenizer(LuceneVersion.LUCENE_48, reader);
            return new TokenStreamComponents(source, new LowerCaseFilter(LuceneVersion.LUCENE_48, source));
        }
    }

    public sealed class QueryBuilder : QueryParser
    {
        public QueryBuilder(string defaultField, Analyzer analyzer)
            : base(LuceneVersion.LUCENE_48, defaultField, analyzer)
        {
        }

        /// <summary>
        /// Reads the text of the search box as the words to find, whatever characters it holds; a text without
        /// words finds nothing.
        /// </summary>
        public override Query Parse(string query)
        {
            return GetFieldQuery(Field, query, false) ?? new BooleanQuery();
        }
    }

    /// <summary>
    /// A search result: its snippet, whose hits are marked by &lt;B&gt; and &lt;/B&gt;, shown with the hits bold.
    /// </summary>
    public class FormattedTextBuilder
    {
        private readonly string text;

        public FormattedTextBuilder(string text)
        {
            this.text = text;
        }

        public TextBlock FormattedText
        {
            get
            {
                TextBlock block = new TextBlock { TextWrapping = TextWrapping.Wrap };
                string[] parts = text.Split(new[] { "<B>", "</B>" }, StringSplitOptions.None);
                for (int i = 0; i < parts.Length; i++)
                {
                    block.Inlines.Add(i % 2 == 1 ? new Bold(new Run(parts[i])) : new Run(parts[i]));
                }
                return block;
            }
        }
    }

    /// <summary>
    /// A search result that links to a collection.
    /// </summary>
    public class TourObjectItem : FormattedTextBuilder
    {
        public TourObjectItem(TourCollection collectionObject, string text)
            : base(text)
        {
            CollectionObject = collectionObject;
        }

        public TourCollection CollectionObject { get; private set; }

        public virtual ImageSource Image
        {
            get { return CollectionObject.Image; }
        }

        public virtual string Link
        {
            get { return CollectionObject.GetLinkTarget(); }
        }
    }

    public sealed partial class ImageResultEntry
    {
        private readonly int _imageIndex;
        private readonly string _fileId;
    }

    public sealed partial class GlossaryResultEntry
    {
        private readonly GlossaryEntry _glossaryEntry;
    }

    public partial class ResultGroup
    {
        public ObservableCollection<FormattedTextBuilder> Items
        {
            get { return items; }
            private set { items = value; }
        }
    }

    /// <summary>
    /// The searched text and the selected tab of a search page, handed back to it when the user goes back to it.
    /// </summary>
    [Serializable]
    public sealed class SearchPageState : CustomContentState
    {
        private readonly string searchedFor;
        private readonly int selectedTabIndex;

        public SearchPageState(string searchedFor, int selectedTabIndex)
        {
            this.searchedFor = searchedFor;
            this.selectedTabIndex = selectedTabIndex;
        }

        public override void Replay(NavigationService navigationService, NavigationMode mode)
        {
            SearchPage page = (SearchPage)navigationService.Content;
            page.SearchedForString = searchedFor;
            page._selectedTabIndex = selectedTabIndex;
            if (selectedTabIndex >= 0 && page.Tabs.Count > selectedTabIndex)
            {
                page.SelectedTab = page.Tabs[selectedTabIndex];
                page._selectedTabIndex = -1;
            }
        }
    }
}
