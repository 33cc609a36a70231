using Siemens.SAF.Libraries.Infrastructure.BTrace;
using Siemens.VirtualCommisioning.Utilities;
using Siemens.VirtualCommisioning.Utilities.Interfaces;
using Siemens.VirtualPlatform.Middleware.Interfaces;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// An indicator lamp whose value is read from an output signal and published through property
    /// change notifications.
    /// </summary>
    public class VMxIOMCPLedElement : VCPropertyChangedSource, IVMxIOMCPLedElement
    {
        /// <summary>
        /// The unique oa element identity of the LED element. Used to read the value from the oa station.
        /// </summary>
        private IVMxIOOAElementIdentity _oaElementIdentity;

        /// <summary>
        /// The oa station.
        /// </summary>
        private IVMxIOOAStation _oaStation;

        /// <summary>
        /// Initializes a new instance of the <see cref="VMxIOMCPLedElement"/> class.
        /// </summary>
        /// <param name="oaStation">The oa station.</param>
        /// <param name="adress">The adress.</param>
        public VMxIOMCPLedElement(IVMxIOOAStation oaStation, VMxIOMCPAddress adress)
        {
            this._oaStation = oaStation;

            this.Adress = adress;
            // The setter raises a change notification even during construction.
            this.Value = false;
        }

        /// <summary>
        /// The value returned by the physical instance of type VMxIOMCPLed.
        /// </summary>
        private bool _value;

        /// <summary>
        /// Gets or sets the value. If set, a property change notification is raised.
        /// </summary>
        /// <value><c>true</c> if value; otherwise, <c>false</c>.</value>
        public bool Value
        {
            get
            {
                return this._value;
            }

            set
            {
                this._value = value;
                // A notification is raised on every set, even when the value is unchanged, so each
                // read refreshes the bindings.
                ChangedProperty("Value");
            }
        }

        /// <summary>
        /// Gets the unique oa element identity ID of the led element. Returns zero on error.
        /// </summary>
        /// <value>ID of oa element identity or zero if not available.</value>
        public uint ID
        {
            get
            {
                return this._oaElementIdentity == null ? 0 : this._oaElementIdentity.ID;
            }
        }

        /// <summary>
        /// Gets the OA element identity.
        /// </summary>
        /// <value>The OA element identity.</value>
        public IVMxIOOAElementIdentity OAElementIdentity
        {
            get
            {
                return _oaElementIdentity;
            }
        }

        /// <summary>
        /// Gets the adress.
        /// </summary>
        /// <value>The adress.</value>
        public VMxIOMCPAddress Adress { get; private set; }

        public string ElementName { get; set; }

        public VMxIOMCPElementIdentityEnum Identity { get; set; }

        public bool UpdatedFromOA { get; set; }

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

            // LEDs look up the output symbol, unlike buttons and key switches, which use input
            // symbols.
            string symbolAddress = Adress.ToOAOutputSymbol();
            IVCResult<IVMxIOOAElementIdentity> readIdentityResult = this._oaStation.ReadIdentity(symbolAddress);

            if (!readIdentityResult.Succeeded)
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "Can't read identity for {0}!", symbolAddress);
                return false;
            }

            this._oaElementIdentity = readIdentityResult.Value;

            return true;
        }

        /// <summary>
        /// Reads the value from OA station.
        /// </summary>
        public bool ReadValueFromOA()
        {
            if (this._oaStation == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access oa station!");
                return false;
            }

            if (_oaElementIdentity == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Invalid element identity!");
                return false;
            }

            // On failure, Value keeps its previous state, so the lamp shows the last successful
            // read.
            IVCResult<bool> valueResult = _oaStation.GetValue<bool>(_oaElementIdentity);
            if (!valueResult.Succeeded)
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "Can't set logical value for element {0}!", _oaElementIdentity.SymbolName);
                return false;
            }

            this.Value = valueResult.Value;

            return true;
        }
    }
}
