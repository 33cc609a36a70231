using Siemens.VirtualCommisioning.Utilities;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// ViewModel for VMxIOMCPKeySwitch.
    /// </summary>
    public class VMxIOMCPKeySwitchViewModel : VCPropertyChangedSource
    {
        /// <summary>
        /// Key switch state.
        /// </summary>
        uint _value;

        /// <summary>
        /// Key switch state.
        /// </summary>
        public uint Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Values from 0 to 4 are accepted and anything larger is ignored without
                // notification; value >= 0 always holds for a uint.
                if (value >= 0 && value <= 4)
                {
                    _value = value;
                    this.ChangedProperty("Value");
                }

            }
        }
    }
}
