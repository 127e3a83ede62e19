/*
 * Three-state bar whose State dependency property defaults to Enabled and is toggled on mouse-up.
 * GetState and SetState simply wrap the property for callers that use methods instead of bindings.
 */
namespace VirtualTourViewer
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// A bar whose state is disabled, enabled or active; a click switches an enabled bar to active and back.
    /// </summary>
    public sealed partial class StatusBarControl : UserControl
    {
        /// <summary>
        /// With Enabled as the default, a new bar responds to clicks at once.
        /// </summary>
        public static readonly DependencyProperty StateProperty =
            DependencyProperty.Register("State", typeof(ToggleState), typeof(StatusBarControl), new PropertyMetadata(ToggleState.Enabled));

        public StatusBarControl()
        {
            InitializeComponent();
        }

        public ToggleState State
        {
            get { return (ToggleState)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        public ToggleState GetState()
        {
            return State;
        }

        public void SetState(ToggleState state)
        {
            State = state;
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            // A disabled bar ignores clicks. Otherwise Active becomes Enabled and Enabled becomes
            // Active; for example Enabled, click, Active, click, Enabled.
            if (State != ToggleState.Disabled)
            {
                State = State == ToggleState.Active ? ToggleState.Enabled : ToggleState.Active;
            }
            // The base handler is called in every case, whether the bar is disabled or not.
            base.OnMouseUp(e);
        }
    }
}
