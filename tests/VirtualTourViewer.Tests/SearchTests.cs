/*
 * Tests full-text search against a Lucene index built in a unique temporary folder. The
 * constructor writes three documents covering a collection page, a picture and a glossary entry.
 * Every search parses the text with QueryBuilder over DocumentReader and runs it through
 * SearchEngine. Dispose removes the whole folder tree afterwards.
 */
using System;
using System.IO;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Search.Highlight;
using Lucene.Net.Store;
using Xunit;

namespace VirtualTourViewer.Tests
{
    public class SearchTests : IDisposable
    {
        /// <summary>
        /// The GUID keeps each test instance's index apart; the "fts" and "en-US" levels sit below
        /// it.
        /// </summary>
        private readonly string indexFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "fts", "en-US");

        public SearchTests()
        {
            // DocumentReader is the analyzer, and disposing the writer commits the three documents
            // before any test searches.
            using (IndexWriter writer = new IndexWriter(FSDirectory.Open(indexFolder), new IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48, new DocumentReader())))
            {
                writer.AddDocument(Entry("The entrance hall welcomes the visitors.", "fileid", "1"));
                writer.AddDocument(Entry("A picture of the stairs in the hall.", "fileid", "1", "imageid", "stairs", "imageindex", "1"));
                writer.AddDocument(Entry("Atrium: an open hall in the middle of a house.", "glossaryid", "1"));
            }
        }

        public void Dispose()
        {
            // Going up two levels from temp/GUID/fts/en-US reaches temp/GUID, so the whole
            // per-test tree is deleted.
            System.IO.Directory.Delete(Path.GetFullPath(Path.Combine(indexFolder, "..", "..")), true);
        }

        [Fact]
        public void FindsCollectionsPicturesAndGlossaryEntries()
        {
            SearchResults results = Search("HALL");

            // The uppercase query finds all three documents, so analysis has to match
            // case-insensitively.
            Assert.Equal(3, results.Count());
            // The collection page has fileid 1 and no imageid, which tells it apart from the
            // picture that shares fileid 1.
            Assert.Contains(Enumerable(results), d => d.Get("fileid") == "1" && d.Get("imageid") == null);
            Assert.Contains(Enumerable(results), d => d.Get("imageid") == "stairs" && d.Get("imageindex") == "1");
            Assert.Contains(Enumerable(results), d => d.Get("glossaryid") == "1");
            Assert.Equal("A picture of the stairs in the hall.", Search("stairs").GetDocument(0).Get("content"));
        }

        [Fact]
        public void AQueryWithoutHitsFindsNothing()
        {
            Assert.Equal(0, Search("kitchen").Count());
        }

        [Fact]
        public void TextsWithQuerySyntaxSearchTheirWords()
        {
            // Stray query operators, quotes, slashes and colons must not break parsing; each text
            // still finds the three "hall" documents.
            foreach (string text in new[] { "AC/DC hall", "hall!", "\"hall", "(hall", "*hall", "hall AND", "hall:" })
            {
                Assert.Equal(3, Search(text).Count());
            }
            // Text with only punctuation has no words, so the query matches nothing.
            Assert.Equal(0, Search("!? ").Count());
        }

        [Fact]
        public void TheSnippetMarksTheHits()
        {
            DocumentReader reader = new DocumentReader();
            Lucene.Net.Search.Query query = new QueryBuilder("content", reader).Parse("stairs");
            string content = Search("stairs").GetDocument(0).Get("content");

            // GetBestFragments returns at most 3 fragments joined by an empty string, and the
            // Highlighter's default formatter wraps each hit in <B> tags.
            string snippet = new Highlighter(new QueryScorer(query)).GetBestFragments(reader.GetTokenStream("content", new StringReader(content)), content, 3, "");

            Assert.Equal("A picture of the <B>stairs</B> in the hall.", snippet);
        }

        private static Document Entry(string content, params string[] fields)
        {
            Document document = new Document { new TextField("content", content, Field.Store.YES) };
            // The rest of the arguments come as name/value pairs, so i steps by 2; an odd count
            // would read past the end of the array.
            for (int i = 0; i < fields.Length; i += 2)
            {
                // StringField stores the value unanalyzed, so it is kept and compared as an exact
                // string.
                document.Add(new StringField(fields[i], fields[i + 1], Field.Store.YES));
            }
            return document;
        }

        private static System.Collections.Generic.IEnumerable<Document> Enumerable(SearchResults results)
        {
            // Documents are fetched by index one at a time as the sequence is walked.
            for (int i = 0; i < results.Count(); i++)
            {
                yield return results.GetDocument(i);
            }
        }

        private SearchResults Search(string text)
        {
            return new SearchEngine(indexFolder).Search(new QueryBuilder("content", new DocumentReader()).Parse(text));
        }
    }
}
