/*
 * Holds a key switch position starting at 2 and a get-only KeySwitchTransitionTimeout fixed at
 * 100; Value notifies only when the new value differs.
 */
using System.Runtime.CompilerServices;
using SVCC.Utilities;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    public class VMxIOMCPKeySwitchViewModelSample : Observable
    {
        /// <summary>
        /// Already 2, so the constructor's assignment raises no notification.
        /// </summary>
        private uint _value = 2;

        public VMxIOMCPKeySwitchViewModelSample()
        {
            Value = 2;
            KeySwitchTransitionTimeout = 100;
        }

        #region Properties

        public uint KeySwitchTransitionTimeout { get; }

        public uint Value
        {
            get => _value;
            set
            {
                if(_value != value)
                {
                    _value = value;
                    OnPropertyChanged();
                }
            }
        }

        #endregion Properties
    }
}
