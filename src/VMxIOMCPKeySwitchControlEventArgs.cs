namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// Key switch event argument.
    /// </summary>
    public class VMxIOMCPKeySwitchControlEventArgs
    {
        /// <summary>
        /// Identity of the key switch.
        /// </summary>
        public VMxIOMCPElementIdentityEnum Identity { get; set; }

        /// <summary>
        /// State of key switch.
        /// </summary>
        public uint Value { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="VMxIOMCPKeySwitchControlEventArgs" /> class.
        /// </summary>
        public VMxIOMCPKeySwitchControlEventArgs()
        {
            // Identity keeps its default enum value here, unlike the button event args, which set
            // Unknown explicitly.
            Value = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VMxIOMCPKeySwitchControlEventArgs" /> class.
        /// </summary>
        /// <param name="identity">The identity.</param>
        /// <param name="value">The value.</param>
        public VMxIOMCPKeySwitchControlEventArgs(VMxIOMCPElementIdentityEnum identity, uint value)
        {
            Identity = identity;
            // Value is a switch position index and is not range-checked here.
            Value = value;
        }
    }
}
