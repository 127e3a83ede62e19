namespace VirtualTourViewer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Threading;
    using OlsClassLib.OlsClassLibCore;

    /// <summary>
    /// Shows the pictures of its ViewerSettingsContext one at a time, from the start index, and goes on to the next
    /// one on a timer while it plays; the display size (2, 4 or 7) sets how much of the player the picture fills.
    /// </summary>
    public sealed class SlideShowPlayer : Grid
    {
        private readonly Image picture = new Image();
        private readonly TextBlock statusText = new TextBlock { Foreground = Brushes.White, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
        private readonly DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(5d) };
        private ViewerSettingsContext settings;
        private int index;

        public SlideShowPlayer()
        {
            Children.Add(picture);
            // Added after the picture, so the Grid draws the status text on top of it.
            Children.Add(statusText);
            timer.Tick += delegate { Next(); };
            SizeChanged += delegate { UpdatePictureSize(); };
            DataContextChanged += OnDataContextChanged;
            // Stops the timer when the player leaves the tree.
            Unloaded += delegate { IsPlaying = false; };
        }

        public bool IsPlaying
        {
            get { return timer.IsEnabled; }
            set { timer.IsEnabled = value; }
        }

        /// <summary>
        /// Sets the text shown while a picture loads.
        /// </summary>
        public void SetStatusText(string text)
        {
            statusText.Text = text;
        }

        public void HandleClick()
        {
            Next();
        }

        public void Previous()
        {
            Show(index - 1);
        }

        public void Next()
        {
            Show(index + 1);
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            settings = (ViewerSettingsContext)e.NewValue;
            // The picture is resized whenever any setting changes, not only DisplaySize.
            settings.Settings.PropertyChanged += delegate { UpdatePictureSize(); };
            Show(settings.Settings.StartIndex);
            IsPlaying = true;
        }

        private void Show(int newIndex)
        {
            List<MenuEntry> files = settings.Files;
            // Wraps in both directions: with 5 files, -1 becomes 4 and 5 becomes 0. Any index from
            // -Count upwards works. An empty Files list throws here.
            index = (newIndex + files.Count) % files.Count;
            // The old picture is cleared right away, so only the status text shows while the next
            // one loads.
            picture.Source = null;
            statusText.Visibility = Visibility.Visible;
            // The load waits at Background priority, so the status text can render before the load
            // blocks the UI thread. The delegate reads index when it runs.
            Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(delegate
            {
                picture.Source = OlsImage.Load(files[index].FileName).Image;
                picture.ToolTip = files[index].Title;
                statusText.Visibility = Visibility.Collapsed;
            }));
        }

        private void UpdatePictureSize()
        {
            // Seven is full size: on a player 700 wide, a DisplaySize of 4 gives a picture 400
            // wide.
            double share = settings.Settings.DisplaySize / 7d;
            picture.Width = ActualWidth * share;
            picture.Height = ActualHeight * share;
        }
    }

    /// <summary>
    /// The settings of a slide show: the display size and the start index.
    /// </summary>
    public sealed class ButtonLayout : INotifyPropertyChanged
    {
        /// <summary>
        /// Read once, when the data context is set, to pick the first picture.
        /// </summary>
        public int StartIndex;
        private int displaySize;

        public event PropertyChangedEventHandler PropertyChanged;

        public int DisplaySize
        {
            get
            {
                return displaySize;
            }
            set
            {
                displaySize = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("DisplaySize"));
                }
            }
        }

        public void SetDisplaySize(int size)
        {
            DisplaySize = size;
        }
    }

    /// <summary>
    /// A picture of a slide show, with its title; it adds itself to the list given.
    /// </summary>
    public sealed class MenuEntry
    {
        public MenuEntry(List<MenuEntry> list, string fileName, string description, string title)
        {
            FileName = fileName;
            Title = title;
            // The entry adds itself to the list, so the order of construction sets the order of
            // the slide show.
            list.Add(this);
        }

        public string FileName { get; private set; }

        public string Title { get; private set; }
    }

    public sealed partial class ViewerSettingsContext
    {
        public ButtonLayout Settings { get; private set; }

        public List<MenuEntry> Files { get; private set; }
    }
}
