using System;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// Used by buttons and switches with two states.
    /// </summary>
    public class VMxIOMCPButtonStateEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets a value indicating whether [pressed].
        /// </summary>
        /// <value><c>true</c> if pressed; otherwise, <c>false</c>.</value>
        public bool Pressed { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="VMxIOMCPButtonStateEventArgs"/> class.
        /// </summary>
        public VMxIOMCPButtonStateEventArgs()
        {
            // The default is the released state.
            this.Pressed = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VMxIOMCPButtonStateEventArgs"/> class.
        /// </summary>
        /// <param name="pressed">the new value.</param>
        public VMxIOMCPButtonStateEventArgs(bool pressed)
        {
            // The value passed in is stored as given, with no inversion applied.
            this.Pressed = pressed;
        }
    }
}
