using System;
using System.Collections.Generic;
using Siemens.SAF.Libraries.Infrastructure.BTrace;
using Siemens.VirtualCommisioning.Utilities;
using Siemens.VirtualCommisioning.Utilities.Interfaces;
using Siemens.VirtualPlatform.Middleware.Interfaces;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// Represents a button (or a switch with two states) which is mounted on a operator control panel (OPC).
    /// </summary>
    internal class VMxIOMCPButtonElement : IVMxIOMCPButtonElement
    {
        /// <summary>
        /// The unique oa element identity of the button element. Used to set a value to the oa station.
        /// </summary>
        private IVMxIOOAElementIdentity _oaElementIdentity;

        /// <summary>
        /// The oa station. Used to determine the oa element identity and to set the calculated value within the oa station.
        /// </summary>
        private IVMxIOOAStation _oaStation;

        /// <summary>
        /// If set to true, the logical value LogicalValue of this button element returns the opposite value
        /// stored in Value.
        /// </summary>
        private readonly bool _inverted;

        /// <summary>
        /// The value returned by the physical instance of type VMxIOMCPButton.
        /// It reflects the physical state of the button. On mouse click, the value toggles.
        /// </summary>
        private bool _value;

        /// <summary>
        /// A queue which contains all changed values of _value which have not been written to the OA station so far.
        /// If multiple changes occur between two write operations to the OA the changed values are stored within this queue.
        /// </summary>
        /// <remarks>
        /// This can happen if a user clicks on board a bit faster than cyclic read of the OA.
        /// In this case multiple changes won't lead to lost changes.
        /// </remarks>
        private Queue<bool> _valueQueue = new Queue<bool>();

        /// <summary>
        /// Max size of queue
        /// </summary>
        private readonly int _valueQueueMaxSize = 4;

        /// <summary>
        /// Gets or sets the value. If set, this method stores the new value within the pressed state queue.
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
                // A change is queued only when the value actually differs. Once four entries are
                // waiting, the oldest is dropped, so the last queued entry is always the newest
                // value and the OA ends in the final state.
                if (this._value != value)
                {
                    if (_valueQueue.Count >= _valueQueueMaxSize)
                    {
                        this._valueQueue.Dequeue();
                    }

                    this._valueQueue.Enqueue(value);
                }

                // The current value is always updated, even when the queue is full, so
                // LogicalValue stays current.
                this._value = value;
            }
        }

        /// <summary>
        /// Gets the unique oa element identity ID of the button element. Returns zero on error.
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
        /// Gets the logical value.
        /// </summary>
        /// <value><c>true</c> if logical value; otherwise, <c>false</c>.</value>
        public bool LogicalValue
        {
            get
            {
                if (_inverted)
                {
                    return ! this.Value;
                }

                return this.Value;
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
        /// The identity that AssignIdentity resolved; null before.
        /// </summary>
        public IVMxIOOAElementIdentity OAInputElementIdentity => this._oaElementIdentity;

        /// <summary>
        /// Initializes a new instance of the <see cref="VMxIOMCPButtonElement"/> class.
        /// </summary>
        /// <param name="adress">The adress within the OPC I/O area.</param>
        public VMxIOMCPButtonElement(IVMxIOOAStation oaStation, VMxIOMCPAddress adress)
        {
            this.Adress = adress;
            // The setter runs here, but _value already starts false, so nothing is queued during
            // construction.
            this.Value = false;
            this._inverted = false;
            this._oaStation = oaStation;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VMxIOMCPButtonElement"/> class.
        /// </summary>
        /// <param name="adress">The adress within the OPC I/O area.</param>
        /// <param name="inverted">if set to <c>true</c> [inverted].</param>
        public VMxIOMCPButtonElement(IVMxIOOAStation oaStation, VMxIOMCPAddress adress, bool inverted) : this(oaStation, adress)
        {
            this._inverted = inverted;
            // The queue still holds nothing after this, because the value has not changed.
            this.Value = false;
        }

        /// <summary>
        /// Assigns the unique oa element identity. The OA station is needed for this.
        /// </summary>
        /// <returns><c>true</c> on success; otherwise, <c>false</c>.</returns>
        public bool AssignIdentity()
        {
            if (this._oaStation == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access oa station!");
                return false;
            }

            // Buttons resolve their identity from the input symbol of the address; LEDs use the
            // output symbol instead.
            string symbolAddress = this.Adress.ToOAInputSymbol();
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
        /// Assigns the new value.
        /// </summary>
        /// <param name="newValue">if set to <c>true</c> [new value].</param>
        /// <returns><c>true</c> on success; otherwise, <c>false</c>.</returns>
        public bool AssignNewValueAndWriteToOA(bool newValue)
        {
            // The setter queues the new value if it changed, and the write below then takes the
            // oldest queued value, which may not be this one.
            this.Value = newValue;

            if (!WriteValueToOA())
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't write value to oa!");
                return false;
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

            // AssignIdentity must succeed before any write, otherwise every write fails here.
            if (_oaElementIdentity == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Invalid element identity!");
                return false;
            }

            if (!_oaStation.SetValue<bool>(_oaElementIdentity, GetAndRemoveFirstLogicalValue()))
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "Can't set logical value for element {0}!", _oaElementIdentity.SymbolName);
                return false;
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

            // This call goes ahead even when _oaElementIdentity is null, because only the station
            // is checked.
            if (!this._oaStation.InsertJob(_oaElementIdentity))
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't insert job!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Has saved values?
        /// </summary>
        /// <returns>true if at least one value is queued, otherwise false.</returns>
        public bool HasSavedValues()
        {
            // The manager uses this to keep an element in its journal so that the remaining queued
            // changes are written in later cycles.
            return _valueQueue.Count > 0;
        }

        /// <summary>
        /// Gets the and remove first logical value.
        /// </summary>
        /// <returns>The and remove first logical value.</returns>
        private bool GetAndRemoveFirstLogicalValue()
        {
            // With an empty queue the current logical value is returned, and it is already
            // inverted if needed.
            bool queueResult = LogicalValue;

            if (_valueQueue.Count == 0)
            {
                return queueResult;
            }

            try
            {
                // Queued entries hold raw Value states, so they are inverted below. For example,
                // with _inverted set, a queued true is written as false.
                queueResult = _valueQueue.Dequeue();
            }
            catch (InvalidOperationException e)
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "Can't get button queue elem {0}!", e.ToString());
            }

            // This inversion applies to a dequeued raw value, or to LogicalValue if Dequeue
            // failed, which then ends up inverted twice.
            return _inverted ? !queueResult : queueResult;
        }
    }
}
