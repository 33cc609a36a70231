/*
 * Displays one LED whose State, off by default, and Direction, Left by default, are dependency
 * properties so XAML can bind them, while Identity is a plain property set by the owner.
 */
using System.Windows;
using System.Windows.Controls;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// Interaction logic for VCMcpLed.xaml
    /// </summary>
    public partial class VCMcpLed : UserControl
    {
        public VMxIOMCPElementIdentityEnum Identity { get; set; }
        
        /// <summary>
        /// Registered without a change callback, so a new value runs no code in this class.
        /// </summary>
        public static readonly DependencyProperty DirectionProperty = DependencyProperty.Register(nameof(Direction),
            typeof(VMxIOMCPLedPositionEnum),
            typeof(VCMcpLed),
            new FrameworkPropertyMetadata(VMxIOMCPLedPositionEnum.Left));

        public VMxIOMCPLedPositionEnum Direction
        {
            get => (VMxIOMCPLedPositionEnum) GetValue(DirectionProperty);
            set => SetValue(DirectionProperty, value);
        }

        public static readonly DependencyProperty StateProperty =
            DependencyProperty.Register(nameof(State), typeof(bool), typeof(VCMcpLed),
                new FrameworkPropertyMetadata(false));

        public VCMcpLed()
        {
            InitializeComponent();
        }

        public bool State
        {
            get => (bool) GetValue(StateProperty);
            set => SetValue(StateProperty, value);
        }

    }
}
