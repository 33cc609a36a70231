/*
 * Carries one operator-panel key code and whether that key is pressed. The parameterless
 * constructor gives an unknown key that is not pressed.
 */
namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    public class VMxIOOPButtonEventArgs
    {
        public VMxIOOPButtonEventArgs()
        {
            this.Keycode = VMxIOOPKeyCodeEnum.Unknown;
            this.Pressed = false;
        }

        public VMxIOOPButtonEventArgs(VMxIOOPKeyCodeEnum keyCode, bool pressed)
        {
            this.Keycode = keyCode;
            this.Pressed = pressed;
        }

        public VMxIOOPKeyCodeEnum Keycode { get; set; }
        public bool Pressed { get; set; }
    }
}
