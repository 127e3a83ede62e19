/*
 * Panel subclass whose only member is a hide delay of 200 milliseconds.
 */
namespace VirtualTourViewer
{
    using System;
    using System.Windows.Controls;

    public sealed class AutoHidePanel : Panel
    {
        private TimeSpan hideDelay = TimeSpan.FromMilliseconds(200d);
    }
}
