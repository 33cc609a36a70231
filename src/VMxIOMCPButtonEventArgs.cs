using System;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// Event data for a button change, naming the element by identity and giving its pressed state.
    /// </summary>
    public class VMxIOMCPButtonEventArgs : EventArgs
    {
        /// <summary>
        /// ID of MCP button.
        /// </summary>
        public VMxIOMCPElementIdentityEnum Identity { get; set; }

        /// <summary>
        /// MCP button pressed state.
        /// </summary>
        public bool Pressed { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="VMxIOMCPButtonEventArgs"/> class.
        /// </summary>
        public VMxIOMCPButtonEventArgs()
        {
            this.Identity = VMxIOMCPElementIdentityEnum.Unknown;
            this.Pressed = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VMxIOMCPButtonEventArgs"/> class.
        /// </summary>
        /// <param name="identity">The identity.</param>
        /// <param name="pressed">if set to <c>true</c> [pressed].</param>
        public VMxIOMCPButtonEventArgs(VMxIOMCPElementIdentityEnum identity, bool pressed)
        {
            this.Identity = identity;
            this.Pressed = pressed;
        }
        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        /// <returns><c>true</c> if this instance is valid; otherwise, <c>false</c>.</returns>
        public bool IsValid()
        {
            // An instance made with the parameterless constructor is invalid until Identity is set
            // to a known value.
            return Identity != VMxIOMCPElementIdentityEnum.Unknown;
        }
    }
}
