/*
 * Presents a four-position key switch whose position, 0 to 3, lives in the view model found in the
 * DataContext of keySwitchContent. Arrow keys, the mouse wheel and clicks on four edge zones
 * change that position, and each change raises the bubbling ValueChanged routed event. Setting the
 * attached ValueChanged command property on the control subscribes a static handler to that event,
 * and the handler executes the command with the control's Identity and the new position. The view
 * model is fetched once in the constructor, so the XAML must have assigned it by the time
 * InitializeComponent returns.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// Interaction logic for VCMCPKeySwitchControl.xaml
    /// </summary>
    public partial class VCMcpKeySwitchControl : UserControl
    {
        /// <summary>
        /// Cached at construction; every read and write of the switch position goes through it.
        /// </summary>
        private VMxIOMCPKeySwitchViewModel _viewModel;

        /// <summary>
        /// Set by the owner and copied into the arguments passed to the command, so a receiver can
        /// tell which switch moved.
        /// </summary>
        public VMxIOMCPElementIdentityEnum Identity { get; set; }

        public VCMcpKeySwitchControl()
        {
            InitializeComponent();
            _viewModel = GetViewModel();
        }

        /// <summary>
        /// Bubbles from this control through its ancestors; raised after each position change made
        /// by a key, the wheel or a click.
        /// </summary>
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
                nameof(ValueChanged),
                RoutingStrategy.Bubble,
                typeof(RoutedEventHandler),
                typeof(VCMcpKeySwitchControl));

        public event RoutedEventHandler ValueChanged
        {
            add => AddHandler(ValueChangedEvent, value);
            remove => RemoveHandler(ValueChangedEvent, value);
        }

        /// <summary>
        /// Attached ICommand sharing the event's name; its change callback wires the command to
        /// ValueChanged on key switch controls.
        /// </summary>
        public static readonly DependencyProperty ValueChangedProperty =
            DependencyProperty.RegisterAttached(nameof(ValueChanged),
                typeof(ICommand),
                typeof(VCMcpKeySwitchControl), new UIPropertyMetadata(OnValueChangedPropertyChanged));

        public static ICommand GetValueChanged(DependencyObject dependencyObject)
        {
            return (ICommand)dependencyObject.GetValue(ValueChangedProperty);
        }

        public static void SetValueChanged(DependencyObject dependencyObject, ICommand command)
        {
            dependencyObject.SetValue(ValueChangedProperty, command);
        }

        public uint KeySwitchValue => _viewModel.Value;

        #region Private methods

        /// <summary>
        /// Only key switch controls are wired; on any other DependencyObject the value is stored
        /// but nothing is subscribed.
        /// </summary>
        private static void OnValueChangedPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(sender is VCMcpKeySwitchControl)) return;
            var control = sender as VCMcpKeySwitchControl;
            // The handler is removed before it is added, so a change from one command to another
            // keeps a single subscription and each event executes the command once.
            if (e.NewValue != null)
            {
                control.ValueChanged -= ValueChangedHandler;
                control.ValueChanged += ValueChangedHandler;
            }
            else
                control.ValueChanged -= ValueChangedHandler;
        }

        private static void ValueChangedHandler(object sender, RoutedEventArgs e)
        {
            ExecuteCommand(sender);
        }

        /// <summary>
        /// The command is read afresh on each event, so the latest attached value is the one
        /// executed; the arguments carry the position already written to the view model.
        /// </summary>
        private static void ExecuteCommand(object sender)
        {
            if (!(sender is VCMcpKeySwitchControl)) return;
            var control = sender as VCMcpKeySwitchControl;
            if (!(control.GetValue(ValueChangedProperty) is ICommand command)) return;

            var eventArgs = new VMxIOMCPKeySwitchControlEventArgs(control.Identity, control.KeySwitchValue);

            command.Execute(eventArgs);
        }

        /// <summary>
        /// Each key moves keyboard focus to keySwitchContent first, which the mouse wheel handler
        /// requires, and marks the key handled so no other key handling sees it.
        /// </summary>
        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Up:
                    Keyboard.Focus(keySwitchContent);
                    IncrementSwitchVal();
                    e.Handled = true;
                    break;
                case Key.Down:
                    Keyboard.Focus(keySwitchContent);
                    DecrementSwitchVal();
                    e.Handled = true;
                    break;
                case Key.Left:
                    Keyboard.Focus(keySwitchContent);
                    DecrementSwitchVal();
                    e.Handled = true;
                    break;
                case Key.Right:
                    Keyboard.Focus(keySwitchContent);
                    IncrementSwitchVal();
                    e.Handled = true;
                    break;
            }
        }


        /// <summary>
        /// Splits the content into quarters: in a 100 by 100 area, X between 25 and 75 with Y above
        /// 75 selects 0, the same X with Y below 25 selects 2, and Y between 25 and 75 selects 1
        /// for X below 25 or 3 for X above 75. The zones do not overlap, so at most one branch
        /// runs; corners and the centre do nothing, and a hit raises ValueChanged even if the
        /// position is unchanged.
        /// </summary>
        private void OnMouseClick(object sender, RoutedEventArgs e)
        {
            var mousePosition = Mouse.GetPosition(keySwitchContent);

            var width = keySwitchContent.ActualWidth;
            var height = keySwitchContent.ActualHeight;


            if (mousePosition.X < width / 2 + width / 4 && mousePosition.X > width / 2 - width / 4
                                                               && mousePosition.Y > height - height / 4)
            {
                _viewModel.Value = 0;
                RaiseEvent(new RoutedEventArgs(ValueChangedEvent));
            }

            if (mousePosition.X < width / 2 + width / 4 && mousePosition.X > width / 2 - width / 4
                                                          && mousePosition.Y < 0 + height / 4)
            {
                _viewModel.Value = 2;
                RaiseEvent(new RoutedEventArgs(ValueChangedEvent));
            }

            if (mousePosition.Y < height / 2 + height / 4 && mousePosition.Y > height / 2 - height / 4
                                                        && mousePosition.X < 0 + width / 4)
            {
                _viewModel.Value = 1;
                RaiseEvent(new RoutedEventArgs(ValueChangedEvent));
            }

            if (mousePosition.Y < height / 2 + height / 4 && mousePosition.Y > height / 2 - height / 4
                                                        && mousePosition.X > width - width / 4)
            {
                _viewModel.Value = 3;
                RaiseEvent(new RoutedEventArgs(ValueChangedEvent));
            }
        }

        /// <summary>
        /// Acts only while keySwitchContent holds keyboard focus, which an arrow key gives it; a
        /// negative Delta steps up and any other delta, including zero, steps down.
        /// </summary>
        private void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (keySwitchContent.IsKeyboardFocused == false) return;

            if (e.Delta < 0)
            {
                IncrementSwitchVal();
            }
            else
            {
                DecrementSwitchVal();
            }
        }

        /// <summary>
        /// Clamps at 3: from 3 nothing changes and no event is raised.
        /// </summary>
        private void IncrementSwitchVal()
        {
            if (_viewModel.Value >= 3) return;

            _viewModel.Value++;
            RaiseEvent(new RoutedEventArgs(ValueChangedEvent));
        }

        /// <summary>
        /// Clamps at 0 the same way, raising no event when already at 0.
        /// </summary>
        private void DecrementSwitchVal()
        {
            if (_viewModel.Value <= 0) return;

            _viewModel.Value--;
            RaiseEvent(new RoutedEventArgs(ValueChangedEvent));
        }
        /// <summary>
        /// The cast throws if the DataContext holds another type; a null DataContext leaves
        /// _viewModel null.
        /// </summary>
        private VMxIOMCPKeySwitchViewModel GetViewModel()
        {
            return (VMxIOMCPKeySwitchViewModel)keySwitchContent.DataContext;
        }

        #endregion Private methods
    }
}
