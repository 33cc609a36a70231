using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Siemens.SAF.Libraries.Infrastructure.BTrace;
using Siemens.VirtualCommisioning.Utilities;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// Joins the panel controls to the elements of the current panel. Each loaded command wires the
    /// control it is given; the key, rotary switch and key switch commands hand the changed element
    /// to the manager, which writes it on the next cycle. Every command is typed on object, so
    /// constructing this loads no WPF type.
    /// </summary>
    public class VMxIOMCPViewletViewModel : IVMxIOMCPViewletViewModel
    {
        #region M-ds

        private readonly IVMxIOMCPElementContainer _elementContainer;

        private readonly VMxIOMCPElementManager _elementManager;

        private readonly IVMxIOMCPButtonCustomContent _buttonCustomContent;

        #endregion

        #region C-tor

        public VMxIOMCPViewletViewModel(IVMxIOMCPElementContainer elementContainer, VMxIOMCPElementManager elementManager, IVMxIOMCPButtonCustomContent buttonCustomContent)
        {
            _elementContainer = elementContainer;
            _elementManager = elementManager;
            _buttonCustomContent = buttonCustomContent;

            EmergencyButtonLoadedCommand = new RelayCommand<object>(OnEmergencyButtonLoaded);
            LedLoadedCommand = new RelayCommand<object>(OnLedLoaded);
            RotarySwitchControlLoadedCommand = new RelayCommand<object>(OnRotarySwitchControlLoaded);
            MppButtonControlLoadedCommand = new RelayCommand<object>(OnMppButtonControlLoaded);
            McpButtonControlLoadedCommand = new RelayCommand<object>(OnMcpButtonControlLoaded);
            ButtonCommand = new RelayCommand<object>(OnButton);
            RotarySwitchCommand = new RelayCommand<object>(OnRotarySwitch);
            KeySwitchCommand = new RelayCommand<object>(OnKeySwitch);
        }

        #endregion

        #region Commands

        public ICommand EmergencyButtonLoadedCommand { get; }

        public ICommand LedLoadedCommand { get; }

        public ICommand RotarySwitchControlLoadedCommand { get; }

        public ICommand MppButtonControlLoadedCommand { get; }

        public ICommand McpButtonControlLoadedCommand { get; }

        /// <summary>
        /// A key was pressed or released: takes a VMxIOMCPButtonEventArgs.
        /// </summary>
        public ICommand ButtonCommand { get; }

        /// <summary>
        /// A rotary switch element got a new value: takes a VMxIOMCPRotarySwitchControlEventArgs.
        /// </summary>
        public ICommand RotarySwitchCommand { get; }

        /// <summary>
        /// The key switch was turned: takes a VMxIOMCPKeySwitchControlEventArgs.
        /// </summary>
        public ICommand KeySwitchCommand { get; }

        /// <summary>
        /// An OP key was pressed or released: takes a VMxIOOPButtonEventArgs. The host sets it
        /// before the view is first shown.
        /// </summary>
        public ICommand OpButtonCommand { get; set; }

        #endregion

        #region Loaded handlers

        private void OnMcpButtonControlLoaded(object parameter)
        {
            if (!(parameter is VCMcpButton button))
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Loaded control is no mcp button!");
                return;
            }

            button.Command = ButtonCommand;

            if (_buttonCustomContent.HasButtonOtherContent(button.Identity)
                && !button.ChangeButtonContent(_buttonCustomContent.GetButtonContentData(button.Identity)))
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "Can't show custom content of {0}!", button.Identity);
            }
        }

        private void OnLedLoaded(object parameter)
        {
            if (!(parameter is VCMcpLed led))
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Loaded control is no led!");
                return;
            }

            BindToLed(led, VCMcpLed.StateProperty, led.Identity);
        }

        private void OnEmergencyButtonLoaded(object parameter)
        {
            if (!(parameter is VCMcpEmergencyButton button))
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Loaded control is no emergency button!");
                return;
            }

            button.Command = ButtonCommand;
            BindToLed(button, VCMcpEmergencyButton.StateProperty, button.McpLedIdentitiy);
        }

        private void OnMppButtonControlLoaded(object parameter)
        {
            if (!(parameter is VCMppButton button))
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Loaded control is no mpp button!");
                return;
            }

            button.Command = ButtonCommand;
            BindToLed(button, VCMppButton.StateProperty, button.MppLedIdentity);
        }

        private void OnRotarySwitchControlLoaded(object parameter)
        {
            if (!(parameter is VCMcpRotarySwitchControl control))
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Loaded control is no rotary switch!");
                return;
            }

            IVMxIOMCPRotarySwitchElement element = FindInputElement<IVMxIOMCPRotarySwitchElement>(control.Identity);
            if (element == null)
            {
                return;
            }

            // The converter is set first, so the bound value is shown as a position at once.
            control.DisplayValueConverter = new VCMcpGrayCodeConverter();
            control.SetBinding(VCMcpRotarySwitchControl.ValueProperty, new Binding(nameof(IVMxIOMCPRotarySwitchElement.Value)) { Source = element, Mode = BindingMode.TwoWay });
            VCMcpRotarySwitchControl.SetValueChanged(control, RotarySwitchCommand);
        }

        #endregion

        #region Input commands

        private void OnButton(object parameter)
        {
            if (!(parameter is VMxIOMCPButtonEventArgs args))
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Invalid button event!");
                return;
            }

            IVMxIOMCPButtonElement element = FindInputElement<IVMxIOMCPButtonElement>(args.Identity);
            if (element == null)
            {
                return;
            }

            element.Value = args.Pressed;
            _elementManager.AddChangedElement(element);
        }

        private void OnRotarySwitch(object parameter)
        {
            if (!(parameter is VMxIOMCPRotarySwitchControlEventArgs args))
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Invalid rotary switch event!");
                return;
            }

            // The two-way binding has already put the new value into the element.
            IVMxIOMCPRotarySwitchElement element = FindInputElement<IVMxIOMCPRotarySwitchElement>(args.Identity);
            if (element != null)
            {
                _elementManager.AddChangedElement(element);
            }
        }

        private void OnKeySwitch(object parameter)
        {
            if (!(parameter is VMxIOMCPKeySwitchControlEventArgs args))
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Invalid key switch event!");
                return;
            }

            IVMxIOMCPKeySwitchElement element = FindInputElement<IVMxIOMCPKeySwitchElement>(args.Identity);
            if (element == null)
            {
                return;
            }

            element.Value = args.Value;
            _elementManager.AddChangedElement(element);
        }

        #endregion

        #region helper functions

        /// <summary>
        /// The input element of this identity on the current panel; null and a trace where there
        /// is none of that kind, such as for the blank MPP keys.
        /// </summary>
        private T FindInputElement<T>(VMxIOMCPElementIdentityEnum identity) where T : class, IVMxIOMCPInputElement
        {
            var inputElements = _elementContainer.McpInputElementContainer;
            if (inputElements == null || !inputElements.TryGetValue(identity, out IVMxIOMCPInputElement element) || !(element is T typedElement))
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "No input element {0} on this panel!", identity);
                return null;
            }

            return typedElement;
        }

        /// <summary>
        /// Binds the control's state one way to the lamp element of this identity.
        /// </summary>
        private void BindToLed(FrameworkElement control, DependencyProperty stateProperty, VMxIOMCPElementIdentityEnum identity)
        {
            var ledElements = _elementContainer.McpOutputElementContainer;
            if (ledElements == null || !ledElements.TryGetValue(identity, out IVMxIOMCPLedElement led))
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "No led element {0} on this panel!", identity);
                return;
            }

            control.SetBinding(stateProperty, new Binding(nameof(IVMxIOMCPLedElement.Value)) { Source = led, Mode = BindingMode.OneWay });
        }

        #endregion
    }
}
