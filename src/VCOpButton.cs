/*
 * Turns this button's state changes into commands: the constructor subscribes to the inherited
 * state-change event, and each change wraps Keycode and the pressed flag into a button event that
 * is passed to Command only when it can execute.
 */
using System.CodeDom;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    public class VCOpButton : VCMcpUpDownEventButton
    {
        public VCOpButton()
        {
            // Until Keycode is set, every event carries Unknown.
            Keycode = VMxIOOPKeyCodeEnum.Unknown;
            StateChangedEvent += OnStateChangedEvent;
        }

        public VMxIOOPKeyCodeEnum Keycode { get; set; }

        private void OnStateChangedEvent(object sender, VMxIOMCPButtonStateEventArgs eventArgs)
        {
            VMxIOOPButtonEventArgs buttonEvent = new VMxIOOPButtonEventArgs(Keycode, eventArgs.Pressed);
            if (Command != null && Command.CanExecute(buttonEvent))
            {
                Command.Execute(buttonEvent);
            }
        }
    }
}
