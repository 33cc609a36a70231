/*
 * Models one rotary switch on a machine control panel as a byte value bound to a station element.
 * AssignIdentity resolves the element identity from the switch address and must succeed before
 * WriteValueToOA can do anything. WriteValueToOA then reads the station byte, replaces only the
 * bits selected by the address mask with the low bits of Value, and writes the byte back.
 * WriteJobList queues a job for the same identity.
 */
using Siemens.SAF.Libraries.Infrastructure.BTrace;
using Siemens.VirtualCommisioning.Utilities;
using Siemens.VirtualCommisioning.Utilities.Interfaces;
using Siemens.VirtualPlatform.Middleware.Interfaces;
using System.Collections;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    public class VMxIOMCPRotarySwitchElement : VCPropertyChangedSource, IVMxIOMCPRotarySwitchElement
    {
        private IVMxIOOAElementIdentity _oaElementIdentity;
        private IVMxIOOAStation _oaStation;
        private byte _value;

        /// <summary>
        /// Reads 0 until AssignIdentity has stored an identity.
        /// </summary>
        public uint ID
        {
            get
            {
                if (_oaElementIdentity == null) return 0;
                return _oaElementIdentity.ID;
            }
        }

        public VMxIOMCPRotarySwitchAddress Adress { get; private set; }

        public string ElementName { get; set; }

        public VMxIOMCPElementIdentityEnum Identity { get; set; }

        public bool UpdatedFromOA { get; set; }

        /// <summary>
        /// The identity that AssignIdentity resolved; null before.
        /// </summary>
        public IVMxIOOAElementIdentity OAInputElementIdentity => _oaElementIdentity;

        public byte Value
        {
            get { return _value; }
            set
            {
                _value = value;
                ChangedProperty(nameof(Value));
            }
        }

        /// <summary>
        /// Value is set through its setter, so a property-change notification is raised during
        /// construction.
        /// </summary>
        public VMxIOMCPRotarySwitchElement(IVMxIOOAStation oaStation, VMxIOMCPRotarySwitchAddress adress)
        {
            _oaStation = oaStation;
            Adress = adress;
            Value = VMxIOMCPDefinitions.VMxIOMCPOverrideDefaultValue;
        }

        /// <summary>
        /// Returns false and leaves any earlier identity in place when there is no station or the
        /// read fails.
        /// </summary>
        public bool AssignIdentity()
        {
            if (_oaStation == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access oa station!");
                return false;
            }

            string symbolAddress = Adress.ToOAInputSymbol();
            IVCResult<IVMxIOOAElementIdentity> result = _oaStation.ReadIdentity(symbolAddress);
            if (!result.Succeeded)
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "Can't read identity for {0}!", symbolAddress);
                return false;
            }

            _oaElementIdentity = result.Value;
            return true;
        }

        /// <summary>
        /// Value is updated even when the write fails, so the local value and the station can then
        /// differ.
        /// </summary>
        public bool AssignNewValueAndWriteToOA(byte newValue)
        {
            Value = newValue;
            if (!WriteValueToOA())
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't write value to oa!");
                return false;
            }
            return true;
        }

        public bool WriteValueToOA()
        {
            if (_oaStation == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access oa station!");
                return false;
            }

            if (_oaElementIdentity == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Invalid element identity!");
                return false;
            }

            // The current station byte is read first so that bits outside this switch's mask keep
            // their state.
            IVCResult<byte> result = _oaStation.GetValue<byte>(_oaElementIdentity);
            if (!result.Succeeded)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Failed to read byte value!");
                return false;
            }

            BitArray valueBits = new BitArray(new byte[]{Value});
            //extract current address bits
            BitArray masks = new BitArray(new byte[]{Adress.AddressMask});
            //extract current address value
            BitArray byteBits = new BitArray(new byte[]{result.Value});

            // count walks the bits of Value in order, from bit 0 upward, one step per set mask
            // bit.
            byte count = 0;
            // Not() inverts the array in place, so it works on a copy and masks stays intact for
            // the loop.
            BitArray others = new BitArray(masks);
            // Clears this switch's bits, so a Value bit of 0 leaves a 0 there. For example, mask
            // 0b00111000, Value 5 and station byte 0b11000011 give 0b11101011: bits 3 and 5 are
            // set from Value bits 0 and 2. Value bits beyond the number of mask bits are dropped.
            byteBits.And(others.Not());
            for (byte i = 0; i < 8; i++)
            {
                if (masks[i])
                {
                    if (valueBits[count])
                    {
                        byteBits[i] = true;
                    }
                    ++count;
                }
            }

            if (!_oaStation.SetValue<byte>(_oaElementIdentity, byteBits.ToByte()))
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Failed to write byte value!");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unlike WriteValueToOA, this does not check whether an identity has been assigned.
        /// </summary>
        public bool WriteJobList()
        {
            if (_oaStation == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access oa station!");
                return false;
            }

            if (!_oaStation.InsertJob(_oaElementIdentity))
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't insert job!");
                return false;
            }

            return true;
        }

        public bool HasSavedValues()
        {
            return false;
        }
    }
}
