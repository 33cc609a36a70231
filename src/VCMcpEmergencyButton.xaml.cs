/*
 * A user control that turns its emergency toggle button's Checked and Unchecked events into calls
 * of a bindable command. Each call sends the configured button identity and a pressed flag.
 * Command and State are dependency properties so that XAML can bind them, while the two identity
 * properties are plain CLR properties.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    public partial class VCMcpEmergencyButton : UserControl
    {
        public VCMcpEmergencyButton()
        {
            InitializeComponent();
        }

        #region Properties

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(VCMcpEmergencyButton));

        /// <summary>
        /// State defaults to true through its metadata, so an unset or unbound control reports
        /// true.
        /// </summary>
        public static readonly DependencyProperty StateProperty =
            DependencyProperty.Register("State", typeof(bool), typeof(VCMcpEmergencyButton),
                new FrameworkPropertyMetadata(true));

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public bool State
        {
            get => (bool)GetValue(StateProperty);
            set => SetValue(StateProperty, value);
        }

        /// <summary>
        /// This is read each time a command fires, so it must be set before the button is toggled;
        /// as a CLR property it cannot be data-bound.
        /// </summary>
        public VMxIOMCPElementIdentityEnum McpButtonIdentity { get; set; }
        public VMxIOMCPElementIdentityEnum McpLedIdentitiy { get; set; }
        #endregion

        #region EventHandling

        private void EmergencyToggleButton_Checked(object sender, RoutedEventArgs e)
        {
            ExecuteCommand(true);
        }

        private void EmergencyToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            ExecuteCommand(false);
        }

        /// <summary>
        /// Checked sends true and Unchecked sends false; CanExecute receives the same args object
        /// as Execute, and a null Command makes the toggle do nothing.
        /// </summary>
        void ExecuteCommand(bool pressed)
        {
            var args = new VMxIOMCPButtonEventArgs(McpButtonIdentity, pressed);
            if (Command != null && Command.CanExecute(args))
            {
                Command.Execute(args);
            }
        }

        #endregion
    }
}
