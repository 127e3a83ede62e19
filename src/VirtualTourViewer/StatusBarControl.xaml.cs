namespace ___codefort
{
    using System.Windows.Controls;

    public sealed partial class StatusBarControl : UserControl
    {
        public StatusBarControl()
        {
            InitializeComponent();
        }
    }
}
