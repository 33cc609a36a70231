using System.Collections.Generic;
using Siemens.SAF.Libraries.Infrastructure.BTrace;
using Siemens.VirtualCommisioning.Utilities;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// Facilitates the conversion of a <see cref="VMxIOMCPAddressList"/> instance from a string representation.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(VMxIOMCPAddressListConverter))]
    public class VMxIOMCPAddressList
    {
        /// <summary>
        /// Unordered list containing all available MCP adresses.
        /// </summary>
        private List<VMxIOMCPAddress> _addressList;

        /// <summary>
        /// Initializes a new instance of the <see cref="VMxIOMCPAddressList" /> class.
        /// </summary>
        public VMxIOMCPAddressList()
        {
            // The list starts empty, so ToArray on a fresh instance returns an empty array rather
            // than null.
            _addressList = new List<VMxIOMCPAddress>();
        }

        /// <summary>
        /// Adds the specified MCP address.
        /// </summary>
        /// <param name="adress">The MCP adress.</param>
        public void Add(VMxIOMCPAddress adress)
        {
            // The null guard turns an unusable list into a traced error and a silent no-op instead
            // of an exception.
            if (_addressList == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access adress list!");
                return;
            }

            this._addressList.Add(adress);
        }

        /// <summary>
        /// Clears the stored address list.
        /// </summary>
        public void Clear()
        {
            if (_addressList == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access adress list!");
                return;
            }

            this._addressList.Clear();
        }

        /// <summary>
        /// Returns the addresses as an array.
        /// </summary>
        /// <returns>VMxIOMCPAddress[].</returns>
        public VMxIOMCPAddress[] ToArray()
        {
            // Callers must handle null here, since this path returns null while the normal path
            // returns an array.
            if (_addressList == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access adress list!");
                return null;
            }

            // The array is a snapshot, so later Add or Clear calls do not change an array already
            // returned.
            return _addressList.ToArray();
        }
    }
}
