using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Input;
using System.Linq;
using System.Windows.Controls;
using System;
using System.Windows.Navigation;
using System.Windows.Media;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using ___codefort;
using OlsClassLib.OlsClassLibCore;
using IDocumentReader = Lucene.Net.Analysis.Analyzer;
using QuerySnippetSource = Lucene.Net.Search.Highlight.QueryScorer;
using SearchQuery = Lucene.Net.Search.Query;
using SnippetBuilder = Lucene.Net.Search.Highlight.Highlighter;
using TextTokenStream = Lucene.Net.Analysis.TokenStream;

namespace ___codefort
{
public sealed partial class ImageResultEntry : TourObjectItem
{
public override System.Windows.Media.ImageSource Image {
get {
return OlsClassLib.OlsClassLibCore.OlsImage.Load(ThemeFileReader.Invoke(TourObjects.Tour.Current.GetImagesFolder(), _fileId, StringDecoder.Decode("\u0011UOX"), ThemeFileReader.ThemeFileTag)).Image;
}
}
public override string Link {
get {
return Holder67.Invoke( CollectionObject.GetLinkTarget(), StringDecoder.Decode( "\0OV\\\u0002"),  (object)( _imageIndex), Holder67.Instance67);
}
}
public ImageResultEntry( ___codefort.TourCollection collectionObject,  string fileId,  string imageIndex,  string text)
: base(collectionObject,  text)
{
int b = 0;
Holder43.Invoke( imageIndex, ref b, Holder43.Instance43);
this._imageIndex = b;
_fileId =  fileId;
}
}
}
namespace ___codefort
{
public sealed partial class GlossaryResultEntry : FormattedTextBuilder
{
public GlossaryResultEntry( ___codefort.GlossaryEntry glossaryEntry,  string text)
: base(text)
{
_glossaryEntry =  glossaryEntry;
}
}
}

namespace ___codefort {
/// <summary>
/// SearchPage
/// </summary>
[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
public sealed partial class SearchPage : ___codefort.ViewerPageBase, IProvideCustomContentState, IPageHost, System.Windows.Markup.IComponentConnector {
public static readonly DependencyProperty SearchedForStringProperty;
public static readonly DependencyProperty SelectedTabProperty;
internal int _selectedTabIndex;
private ObservableCollection<ResultGroup> _tabs;
public string SearchedForString {
get   {
return (string) ( GetValue( SearchedForStringProperty));}
set   {
base.SetValue( SearchedForStringProperty, value);}
}
public ResultGroup SelectedTab {
get   {
return (ResultGroup) ( base.GetValue( SelectedTabProperty));}
set   {
base.SetValue( SelectedTabProperty, (object) value);}
}
public ObservableCollection<ResultGroup> Tabs {
get   {
return  _tabs;}
private set   {
 _tabs =  value;}
}
public SearchPage() {
this._selectedTabIndex = -1;
this.InitializeComponent();
 this.Tabs = new ObservableCollection<ResultGroup>();
this.DataContext = ( this);
}
private void Search(string searchText) {
this.SearchedForString = searchText;
this.Tabs.Clear();
if  ( ( StringTags.Invoke( searchText, StringTags.NullStringTag))) {
return;
}
base.Title = Holder67.Invoke( SearchedForString, StringDecoder.Decode( ""), ResourceFinder.Invoke( DocumentResourceKeys.Invoke( VirtualTourViewer.App.Instance, DocumentResourceKeys.ResourcesOwnerKey), StringDecoder.Decode( "lKMVQXlZ^M\\W"), ResourceFinder.resourceFinderKey), Holder67.Instance67);
LocalizedNameItemOne collectionResults = new LocalizedNameItemOne();
LocalizedNameItemTwo imageResults = new LocalizedNameItemTwo();
 LocalizedNameItemThree glossaryResults = new LocalizedNameItemThree();
 ISearchEngine searchEngine = new SearchEngine( Holder94.Invoke( TourObjects.Tour.Current.GetContentFolder(), StringDecoder.Decode( "YKLc"), TourObjects.Tour.Current.GetLanguage().Culture, StringDecoder.Decode( "c"), Holder94.Instance94));
 IDocumentReader documentReader = new DocumentReader();
 QueryBuilder queryBuilder = new QueryBuilder( StringDecoder.Decode( "\\PQKZQK"), documentReader);
 SearchQuery query = queryBuilder.Parse(searchText);
 SearchResults results = searchEngine.Search( query);
if  ( ( results.Count() == 0)) {
NoResultsPanel.Visibility = System.Windows.Visibility.Visible;
 ResultsPanel.Visibility = System.Windows.Visibility.Collapsed;
return;
}
NoResultsPanel.Visibility = System.Windows.Visibility.Collapsed;
 ResultsPanel.Visibility = System.Windows.Visibility.Visible;
SnippetBuilder snippetBuilder = new SnippetBuilder(new QuerySnippetSource(  query));
for ( int i = 0; ( i) < results.Count(); i++) {
 string content = results.GetDocument( i).Get( StringDecoder.Decode( "\\PQKZQK"));
 TextTokenStream tokens = documentReader.GetTokenStream( StringDecoder.Decode( "\\PQKZQK"), (System.IO.TextReader)Holder95.Invoke( content, Holder95.Instance95));
 string snippet = snippetBuilder.GetBestFragments( tokens, content, 3, StringDecoder.Decode( ""));
if  ( ( !StringTags.Invoke( results.GetDocument( i).Get( StringDecoder.Decode( "XSPLL^MFV[")), StringTags.NullStringTag))) {
 ___codefort.GlossaryEntry glossaryEntry = TourObjects.Tour.Current.GetGlossaryEntries()[Holder86.Invoke( results.GetDocument( i).Get( StringDecoder.Decode( "XSPLL^MFV[")), Holder86.Instance86)];
 glossaryResults.Items.Add(( FormattedTextBuilder)( new GlossaryResultEntry(  glossaryEntry,  snippet)));
}
else {
 ___codefort.TourCollection collection = TourObjects.Tour.Current.GetCollections()[Holder86.Invoke( results.GetDocument( i).Get( StringDecoder.Decode( "YVSZV[")), Holder86.Instance86)];
string imageFile = results.GetDocument( i).Get( StringDecoder.Decode( "VR^XZV["));
if  ( ( !StringTags.Invoke( imageFile, StringTags.NullStringTag))) {
imageResults.Items.Add(( FormattedTextBuilder)( new ImageResultEntry(  collection,  imageFile, results.GetDocument( i).Get( StringDecoder.Decode( "VR^XZVQ[ZG")),  snippet)));
}
else {
 collectionResults.Items.Add(( FormattedTextBuilder)( new TourObjectItem(  collection,  snippet)));
}
}
}
this.AddTab( collectionResults);
 this.AddTab( imageResults);
 this.AddTab( glossaryResults);
bool tabSelected = false;
if  ( ( ( _selectedTabIndex >= 0) && ( Tabs.Count > _selectedTabIndex))) {
SelectedTab = Tabs[ _selectedTabIndex];
this._selectedTabIndex = -1;
tabSelected = true;
}
if ( !( tabSelected)) {
SelectedTab = System.Linq.Enumerable.First( Tabs);
}
}
private void AddTab(ResultGroup group) {
if  ( ( group.Items.Count == 0)) {
return;
}
Tabs.Add(  group);
}
public CategoryBrowser GetTitleControl() {
return  null;
}
public ___codefort.TourCollection CollectionObject {
get {
return  null;
}
}
public System.Windows.Controls.Page GetAsPage() {
return  this;
}
private void SearchButton_Click( object sender,  RoutedEventArgs e) {
StartSearch();
}
private void StartSearch() {
VirtualTourViewer.MainWindow.NavigateTo(ConcatHelper.Invoke(StringDecoder.Decode("LZ^M\\W\u0010"), ResourceHelper.EncodeText( ExceptionInfoHelper.Invoke( SearchTextBox, ExceptionInfoHelper.ExceptionTagThird)),  ConcatHelper.ConcatTagSecond));
}
private void SearchTextBox_KeyDown( object sender, System.Windows.Input.KeyEventArgs e) {
if  ( ( Holder17.Invoke( e, Holder17.Instance17) == System.Windows.Input.Key.Return)) {
StartSearch();
}
}
protected override void OnNavigatedTo(System.EventArgs e) {
Search( ResourceHelper.DecodeText( base.GetNavigationContext().GetQueryString()[StringDecoder.Decode( "LZ^M\\WYPM")]));
VirtualTourViewer.MainWindow._instance.EndBusy();
base.OnNavigatedTo( e);
}
public System.Windows.Navigation.CustomContentState GetContentState() {
return ( new SearchPageState( SearchedForString,  Holder42.Invoke( ResultTabs, Holder42.Instance42C)));
}
static  SearchPage() {
SearchedForStringProperty = Holder8.Invoke( StringDecoder.Decode( "lZ^M\\WZ[yPMlKMVQX"), Holder5.Invoke( typeof(string).TypeHandle, Holder5.Instance5), Holder5.Invoke( typeof( SearchPage).TypeHandle, Holder5.Instance5), Holder96.Invoke( StringDecoder.Decode( ""), Holder96.Instance96), Holder8.Instance8);
SelectedTabProperty = Holder8.Invoke( StringDecoder.Decode( "lZSZ\\KZ[k^]"), Holder5.Invoke( typeof(ResultGroup).TypeHandle, Holder5.Instance5), Holder5.Invoke( typeof( SearchPage).TypeHandle, Holder5.Instance5), Holder96.Invoke( null, Holder96.Instance96), Holder8.Instance8);
}
}
}

namespace ___codefort {

[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
public sealed partial class SearchHostPage : ___codefort.ViewerPageBase, System.Windows.Markup.IComponentConnector {
public SearchHostPage() {
this.InitializeComponent();
}
protected override void OnNavigatedTo(System.EventArgs e) {
CategoryBrowserControl.RegisterHandlers();
base.OnNavigatedTo( e);
}
}
}
