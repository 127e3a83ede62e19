/*
 * View model that holds the button layout settings and menu file list given to the viewer window,
 * stored exactly as passed.
 */
namespace VirtualTourViewer
{
    using System.Collections.Generic;

    public sealed partial class ViewerSettingsContext
    {
        public ViewerSettingsContext(ButtonLayout settings, List<MenuEntry> files)
        {
            Settings = settings;
            Files = files;
        }
    }
}
