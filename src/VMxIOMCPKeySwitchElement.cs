using System.Linq;
using Siemens.SAF.Libraries.Infrastructure.BTrace;
using Siemens.VirtualCommisioning.Utilities;
using Siemens.VirtualCommisioning.Utilities.Interfaces;
using Siemens.VirtualPlatform.Middleware.Interfaces;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// Represents a four-state switch mounted on a operator control panel (OPC).
    /// </summary>
    internal class VMxIOMCPKeySwitchElement : IVMxIOMCPKeySwitchElement
    {
        /// <summary>
        /// The adresses.
        /// </summary>
        private VMxIOMCPAddress[] _adresses;

        /// <summary>
        /// The unique oa element identity of the wire set of the key switch element. Used to set/read a value to/from the oa station.
        /// </summary>
        private IVMxIOOAElementIdentity[] _oaElementIdentities;

        /// <summary>
        /// The oa station. Used to determine the oa element identity and to set the calculated value within the oa station.
        /// </summary>
        private IVMxIOOAStation _oaStation;

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public uint Value { get; set; }

        public string ElementName { get; set; }

        public VMxIOMCPElementIdentityEnum Identity { get; set; }

        public bool UpdatedFromOA { get; set; }

        /// <summary>
        /// The identity that AssignIdentity resolved for the wire of the current position; null
        /// before, or for a position out of range.
        /// </summary>
        public IVMxIOOAElementIdentity OAInputElementIdentity => Value < _oaElementIdentities.Length ? _oaElementIdentities[Value] : null;

        /// <summary>
        /// Gets the unique oa element identity ID of the key switch element. Returns zero on error. The ID will correspond to
        /// a specific single element within the OA station.
        /// </summary>
        /// <value>ID of oa element identity or zero if not available.</value>
        public uint ID
        {
            get
            {
                return this.GetID();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VMxIOMCPKeySwitchElement"/> class.
        /// </summary>
        /// <param name="adresses">The adresses within the OPC I/O area.</param>
        public VMxIOMCPKeySwitchElement(IVMxIOOAStation oaStation, VMxIOMCPAddress[] adresses)
        {
            this._adresses = adresses ?? throw new System.ArgumentNullException("adresses", "adresses cannot be null");
            // There is one identity slot per address, filled in order by AssignIdentity. Value
            // indexes this array.
            this._oaElementIdentities = new IVMxIOOAElementIdentity[adresses.Length];
            this._oaStation = oaStation;

            this.Value = 0;
        }

        /// <summary>
        /// Assigns the unique oa element identity. The OA station is needed for this.
        /// </summary>
        public bool AssignIdentity()
        {
            if (this._oaStation == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access oa station!");
                return false;
            }

            // If a lookup fails partway through, the slots already filled keep their identities
            // and the later slots stay null.
            for (int i = 0; i < _adresses.Length; i++)
            {
                var wire = _adresses[i];
                string symbolAddress = wire.ToOAInputSymbol();
                IVCResult<IVMxIOOAElementIdentity> readIdentityResult = this._oaStation.ReadIdentity(symbolAddress);

                if (!readIdentityResult.Succeeded)
                {
                    VCTracer.Text(SLBTraceLevelProvider.Err(), "Can't read identity for {0}!", symbolAddress);
                    return false;
                }

                this._oaElementIdentities[i] = readIdentityResult.Value;
            }

            return true;
        }

        /// <summary>
        /// Writes the value of the element to the OA station.
        /// </summary>
        public bool WriteValueToOA()
        {
            if (this._oaStation == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access oa station!");
                return false;
            }

            if (_oaElementIdentities == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Invalid element identity!");
                return false;
            }

            bool elementValue = false;
            // A zero ID covers a Value out of range, an identity not yet assigned, or an identity
            // whose ID is 0; nothing is written in that case.
            if (ID == 0)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Invalid element identity!");
                return false;
            }

            // Exactly one wire is set true, the one whose ID matches the current position, and all
            // others are set false. If two identities share an ID, both are set true.
            foreach (IVMxIOOAElementIdentity value in _oaElementIdentities)
            {
                elementValue = value.ID == ID;

                if (!_oaStation.SetValue<bool>(value, elementValue))
                {
                    VCTracer.Text(SLBTraceLevelProvider.Err(), "Can't set logical value for element {0}!", value.ToString());
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Writes the job list to the OA.
        /// </summary>
        public bool WriteJobList()
        {
            if (this._oaStation == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access oa station!");
                return false;
            }

            // This throws if AssignIdentity has not completed, because null slots are dereferenced
            // here.
            uint[] jobArray = _oaElementIdentities.Select(x => x.ID).ToArray();
            if (!this._oaStation.InsertJobArray(jobArray))
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't insert job array!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Get ID of element identity which identifies the current element state (ID of left switch, center position, or right switch).
        /// </summary>
        private uint GetID()
        {
            uint result = 0;
            try
            {
                // Value selects the identity slot. For example, with 3 addresses, Value 3 is out
                // of range and gives 0 through the catch below.
                result = _oaElementIdentities?[Value]?.ID ?? 0;
            }
            catch (System.IndexOutOfRangeException ex)
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "Can't get MCPKeySwitchElement ID! IndexOutOfRangeException:{0}", ex.ToString());
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// The key switch queues no values, so the manager drops it from the journal after each
        /// write.
        /// </summary>
        public bool HasSavedValues()
        {
            return false;
        }
    }
}
