/*
 * Wraps a button element from the control's template as a push button with a selectable color that
 * reports presses through a command. When the template is applied, OnApplyTemplate finds the
 * element named mppButtonElement, subscribes to its state changes and gives it the color template
 * chosen by ButtonColor. Each state change then reaches OnStateChangedEvent, which updates
 * IsButtonPressed for bindings and passes the button identity and pressed flag to Command.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    public partial class VCMppButton : UserControl, INotifyPropertyChanged
    {
        #region Properties

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public MPPButtonColorTypeEnum ButtonColor
        {
            get { return (MPPButtonColorTypeEnum)GetValue(ButtonColorProperty); }
            set { SetValue(ButtonColorProperty, value); }
        }

        public bool ButtonLabelVisible
        {
            get { return (bool)GetValue(ButtonLabelVisibleProperty); }
            set { SetValue(ButtonLabelVisibleProperty, value); }
        }

        public string ButtonText
        {
            get { return (string)GetValue(ButtonTextProperty); }
            set { SetValue(ButtonTextProperty, value); }
        }

        public double ButtonTextSize
        {
            get { return (double)GetValue(ButtonTextSizeProperty); }
            set { SetValue(ButtonTextSizeProperty, value); }
        }

        #region Part of SignalLightBase

        private bool _bIsButtonPressed = false;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Not a dependency property: the setter raises PropertyChanged on every assignment, even
        /// when the value is unchanged, so bindings refresh on each press and release.
        /// </summary>
        public bool IsButtonPressed
        {
            get { return _bIsButtonPressed; }
            set
            {
                _bIsButtonPressed = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("IsButtonPressed"));
            }
        }

        public bool State
        {
            get { return (bool)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        public VMxIOMCPElementIdentityEnum MppButtonIdentity
        {
            get;
            set;
        }

        public VMxIOMCPElementIdentityEnum MppLedIdentity
        {
            get;
            set;
        }

        #endregion

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Red is the default, so a button with no ButtonColor set looks up the RedTemplate
        /// resource.
        /// </summary>
        public static readonly DependencyProperty ButtonColorProperty =
        DependencyProperty.Register("ButtonColor", typeof(MPPButtonColorTypeEnum), typeof(VCMppButton),
                                    new PropertyMetadata(MPPButtonColorTypeEnum.Red));

        public static readonly DependencyProperty ButtonTextProperty =
        DependencyProperty.Register("ButtonText", typeof(string), typeof(VCMppButton),
                                    new PropertyMetadata(default(string)));

        public static readonly DependencyProperty ButtonTextSizeProperty =
        DependencyProperty.Register("ButtonTextSize", typeof(double), typeof(VCMppButton),
                                    new PropertyMetadata(default(double)));

        public static readonly DependencyProperty ButtonLabelVisibleProperty =
        DependencyProperty.Register("ButtonLabelVisible", typeof(bool), typeof(VCMppButton),
                                    new PropertyMetadata(default(bool)));

        /// <summary>
        /// No metadata is given, so the default is null, and OnStateChangedEvent then sends
        /// nothing.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
        DependencyProperty.Register(
            "Command",
            typeof(ICommand),
            typeof(VCMppButton)
        );

        public static readonly DependencyProperty StateProperty =
        DependencyProperty.Register("State", typeof(bool), typeof(VCMppButton),
                                    new FrameworkPropertyMetadata(false));

        #endregion

        #region C-tor

        public VCMppButton()
        {
            InitializeComponent();

            // This sets a local value over the registered false default, so the label shows unless
            // XAML or a binding sets it otherwise.
            ButtonLabelVisible = true;
        }

        #endregion C-tor

        #region Methods

        /// <summary>
        /// Each early return below also skips base.OnApplyTemplate, so the color swap and the base
        /// call happen only when the template, the named element and the color resource are all
        /// found.
        /// </summary>
        public override void OnApplyTemplate()
        {
            ControlTemplate template = this.Template;

            if (template == null)
            {
                return;
            }

            // The element must be a VCMcpUpDownEventButton named mppButtonElement; otherwise the
            // cast yields null and no press ever reaches Command.
            VCMcpUpDownEventButton presetButton = template.FindName("mppButtonElement", this) as VCMcpUpDownEventButton;
            
            if (presetButton == null)
            {
                return;
            }

            //register state changed event
            presetButton.StateChangedEvent += this.OnStateChangedEvent;

            ControlTemplate templateButtonColor = null;
            // ButtonColor is read only here, and ButtonColorProperty has no change callback, so
            // setting it later has no effect until the template is applied again. For example,
            // Green looks up the key GreenTemplate.
            switch (this.ButtonColor)
            {
                case MPPButtonColorTypeEnum.Red:
                    templateButtonColor = this.TryFindResource("RedTemplate") as ControlTemplate;
                    break;
                case MPPButtonColorTypeEnum.Green:
                    templateButtonColor = this.TryFindResource("GreenTemplate") as ControlTemplate;
                    break;
                case MPPButtonColorTypeEnum.Blue:
                    templateButtonColor = this.TryFindResource("BlueTemplate") as ControlTemplate;
                    break;
                case MPPButtonColorTypeEnum.White:
                    templateButtonColor = this.TryFindResource("WhiteTemplate") as ControlTemplate;
                    break;
                case MPPButtonColorTypeEnum.Black:
                    templateButtonColor = this.TryFindResource("BlackTemplate") as ControlTemplate;
                    break;
                case MPPButtonColorTypeEnum.Gray:
                    templateButtonColor = this.TryFindResource("GrayTemplate") as ControlTemplate;
                    break;
            }

            // A missing resource, or a color with no case above, leaves this null, and the element
            // keeps the template it was declared with.
            if (templateButtonColor == null)
            {
                return;
            }

            presetButton.Template = templateButtonColor;

            presetButton.Focusable = true;

            base.OnApplyTemplate();

        }
        
        private void OnStateChangedEvent(object sender, VMxIOMCPButtonStateEventArgs eventArgs)
        {
            bool bPressed = eventArgs.Pressed;

            this.IsButtonPressed = bPressed;

            //send event to owner
            VMxIOMCPButtonEventArgs commandArgs = new VMxIOMCPButtonEventArgs(this.MppButtonIdentity, bPressed);
        
            //send pressed event if command is registered
            if (this.Command != null && this.Command.CanExecute(commandArgs))
            {
                // CanExecute and Execute get the same args object, so a command can filter on
                // identity or press state.
                this.Command.Execute(commandArgs);
            }
        }
        #endregion
    }
}
