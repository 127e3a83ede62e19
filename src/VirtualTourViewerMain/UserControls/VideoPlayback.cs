/*
 * Wraps WPF media playback and a message overlay. VideoPlayback starts a file by turning a path
 * into a source URI, then plays or pauses it and records the last requested state. HintPanel keeps
 * one hidden text block at the bottom of its grid and shows it on request.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace VirtualTourViewer
{
    /// <summary>
    /// Plays a video file with WPF's MediaElement.
    /// </summary>
    public sealed class VideoPlayback : MediaElement
    {
        public VideoPlayback()
        {
            // Manual lets the Play and Pause calls below control playback, instead of the element
            // starting on its own when loaded.
            LoadedBehavior = MediaState.Manual;
        }

        public bool IsPlaying { get; private set; }

        public void PlayFile(string fileName)
        {
            // The Uri constructor needs an absolute path or URI here, because a relative string
            // makes it throw.
            Source = new Uri(fileName);
            PlayPause(true);
        }

        public void PlayPause(bool play)
        {
            if (play)
            {
                Play();
            }
            else
            {
                Pause();
            }
            // This is the last state that was requested, not a reading of the media's own state.
            IsPlaying = play;
        }
    }

    /// <summary>
    /// The panel of the video player, which can show a message over the video.
    /// </summary>
    public sealed class HintPanel : Grid
    {
        private readonly TextBlock message = new TextBlock
        {
            Foreground = Brushes.White,
            Background = Brushes.Black,
            TextWrapping = TextWrapping.Wrap,
            VerticalAlignment = VerticalAlignment.Bottom,
            Visibility = Visibility.Collapsed
        };

        public HintPanel()
        {
            // A z-index of 1 keeps the message above any child left at the default of 0, whatever
            // order children are added in.
            SetZIndex(message, 1);
            Children.Add(message);
        }

        public void ShowMessage(string text)
        {
            message.Text = text;
            message.Visibility = Visibility.Visible;
        }
    }
}
