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
using OlsClassLib.OlsClassLibCore;
using Lucene.Net.Analysis;
using Lucene.Net.Search;
using Lucene.Net.Search.Highlight;

namespace VirtualTourViewer
{
public sealed partial class ImageResultEntry : TourObjectItem
{
public override System.Windows.Media.ImageSource Image {
get {
return OlsClassLib.OlsClassLibCore.OlsImage.Load(string.Concat(TourObjects.Tour.Current.GetImagesFolder(), _fileId, StringDecoder.Decode("\u0011UOX"))).Image;
}
}
public override string Link {
get {
return string.Concat(CollectionObject.GetLinkTarget(), StringDecoder.Decode( "\0OV\\\u0002"), _imageIndex);
}
}
public ImageResultEntry( VirtualTourViewer.TourCollection collectionObject,  string fileId,  string imageIndex,  string text)
: base(collectionObject,  text)
{
int.TryParse(imageIndex, out this._imageIndex);
_fileId =  fileId;
}
}
}
namespace VirtualTourViewer
{
public sealed partial class GlossaryResultEntry : FormattedTextBuilder
{
public GlossaryResultEntry( VirtualTourViewer.GlossaryEntry glossaryEntry,  string text)
: base(text)
{
_glossaryEntry =  glossaryEntry;
}
}
}

namespace VirtualTourViewer {
/// <summary>
/// SearchPage
/// </summary>
[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
public sealed partial class SearchPage : VirtualTourViewer.ViewerPageBase, IProvideCustomContentState, IPageHost, System.Windows.Markup.IComponentConnector {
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
base.SetValue( SelectedTabProperty, value);}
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
if  ( ( string.IsNullOrWhiteSpace(searchText))) {
return;
}
base.Title = string.Concat(SearchedForString, StringDecoder.Decode( ""), VirtualTourViewer.App.Instance.Resources[StringDecoder.Decode( "lKMVQXlZ^M\\W")]);
CollectionResultGroup collectionResults = new CollectionResultGroup();
ImageResultGroup imageResults = new ImageResultGroup();
 GlossaryResultGroup glossaryResults = new GlossaryResultGroup();
 ISearchEngine searchEngine = new SearchEngine( string.Concat(TourObjects.Tour.Current.GetContentFolder(), StringDecoder.Decode( "YKLc"), TourObjects.Tour.Current.GetLanguage().Culture, StringDecoder.Decode( "c")));
 Analyzer documentReader = new DocumentReader();
 QueryBuilder queryBuilder = new QueryBuilder( StringDecoder.Decode( "\\PQKZQK"), documentReader);
 Query query = queryBuilder.Parse(searchText);
 SearchResults results = searchEngine.Search( query);
if  ( ( results.Count() == 0)) {
NoResultsPanel.Visibility = System.Windows.Visibility.Visible;
 ResultsPanel.Visibility = System.Windows.Visibility.Collapsed;
return;
}
NoResultsPanel.Visibility = System.Windows.Visibility.Collapsed;
 ResultsPanel.Visibility = System.Windows.Visibility.Visible;
Highlighter snippetBuilder = new Highlighter(new QueryScorer(  query));
for ( int i = 0; ( i) < results.Count(); i++) {
 string content = results.GetDocument( i).Get( StringDecoder.Decode( "\\PQKZQK"));
 TokenStream tokens = documentReader.GetTokenStream( StringDecoder.Decode( "\\PQKZQK"), new StringReader(content));
 string snippet = snippetBuilder.GetBestFragments( tokens, content, 3, StringDecoder.Decode( ""));
if  ( ( !string.IsNullOrWhiteSpace(results.GetDocument( i).Get( StringDecoder.Decode( "XSPLL^MFV["))))) {
 VirtualTourViewer.GlossaryEntry glossaryEntry = TourObjects.Tour.Current.GetGlossaryEntries()[int.Parse(results.GetDocument( i).Get( StringDecoder.Decode( "XSPLL^MFV[")))];
 glossaryResults.Items.Add(new GlossaryResultEntry(  glossaryEntry,  snippet));
}
else {
 VirtualTourViewer.TourCollection collection = TourObjects.Tour.Current.GetCollections()[int.Parse(results.GetDocument( i).Get( StringDecoder.Decode( "YVSZV[")))];
string imageFile = results.GetDocument( i).Get( StringDecoder.Decode( "VR^XZV["));
if  ( ( !string.IsNullOrWhiteSpace(imageFile))) {
imageResults.Items.Add(new ImageResultEntry(  collection,  imageFile, results.GetDocument( i).Get( StringDecoder.Decode( "VR^XZVQ[ZG")),  snippet));
}
else {
 collectionResults.Items.Add(new TourObjectItem(  collection,  snippet));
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
public VirtualTourViewer.TourCollection CollectionObject {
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
VirtualTourViewer.MainWindow.NavigateTo(string.Concat(StringDecoder.Decode("LZ^M\\W\u0010"), ResourceHelper.EncodeText( SearchTextBox.Text)));
}
private void SearchTextBox_KeyDown( object sender, System.Windows.Input.KeyEventArgs e) {
if  ( ( e.Key == System.Windows.Input.Key.Return)) {
StartSearch();
}
}
protected override void OnNavigatedTo(System.EventArgs e) {
Search( ResourceHelper.DecodeText( base.GetNavigationContext().GetQueryString()[StringDecoder.Decode( "LZ^M\\WYPM")]));
VirtualTourViewer.MainWindow._instance.EndBusy();
base.OnNavigatedTo( e);
}
public System.Windows.Navigation.CustomContentState GetContentState() {
return ( new SearchPageState( SearchedForString,  ResultTabs.SelectedIndex));
}
static  SearchPage() {
SearchedForStringProperty = DependencyProperty.Register(StringDecoder.Decode( "lZ^M\\WZ[yPMlKMVQX"), typeof(string), typeof( SearchPage), new PropertyMetadata(StringDecoder.Decode( "")));
SelectedTabProperty = DependencyProperty.Register(StringDecoder.Decode( "lZSZ\\KZ[k^]"), typeof(ResultGroup), typeof( SearchPage), new PropertyMetadata(null));
}
}
}

namespace VirtualTourViewer {

[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
public sealed partial class SearchHostPage : VirtualTourViewer.ViewerPageBase, System.Windows.Markup.IComponentConnector {
public SearchHostPage() {
this.InitializeComponent();
}
protected override void OnNavigatedTo(System.EventArgs e) {
CategoryBrowserControl.RegisterHandlers();
base.OnNavigatedTo( e);
}
}
}
