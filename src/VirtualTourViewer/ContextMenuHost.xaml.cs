/*
 * User control with no code-side logic beyond loading its XAML content.
 */
namespace VirtualTourViewer
{
    using System.Windows.Controls;

    public sealed partial class ContextMenuHost : UserControl
    {
        public ContextMenuHost()
        {
            InitializeComponent();
        }
    }
}
