namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// Rotary switch event argument.
    /// </summary>
    public class VMxIOMCPRotarySwitchControlEventArgs
    {
        /// <summary>
        /// Identity of the rotary switch.
        /// </summary>
        public VMxIOMCPElementIdentityEnum Identity { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="VMxIOMCPRotarySwitchControlEventArgs" /> class.
        /// </summary>
        public VMxIOMCPRotarySwitchControlEventArgs()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VMxIOMCPRotarySwitchControlEventArgs" /> class.
        /// </summary>
        /// <param name="identity">The identity.</param>
        public VMxIOMCPRotarySwitchControlEventArgs(VMxIOMCPElementIdentityEnum identity)
        {
            // Only the identity is carried; this event has no position value.
            Identity = identity;
        }
    }
}
