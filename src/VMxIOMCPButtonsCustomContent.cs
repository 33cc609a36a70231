using System.Collections.Generic;
using Siemens.VirtualCommisioning.Utilities;
using Siemens.SAF.Libraries.Infrastructure.BTrace;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// Holds the button content read from the user's saved panel setup, keyed by element identity,
    /// plus the panel type it belongs to. At most one content entry exists per identity.
    /// </summary>
    public class VMxIOMCPButtonsCustomContent : IVMxIOMCPButtonCustomContent, IVMxIOMCPElementContainerAddButtonContent, IVMxIOMCPMCPCustomDataType
    {
        #region M-ds
        /// <summary>
        /// current mcp type
        /// (never contains custom)
        /// </summary>
        public VMxIOMCPTypesEnum MCPType { get; set; }

        /// <summary>
        /// based on VMxIOMCPElementIdentityEnum
        /// </summary>
        private Dictionary<VMxIOMCPElementIdentityEnum, VMxIOMCPButtonContentData> _buttonContentDictionary = new Dictionary<VMxIOMCPElementIdentityEnum, VMxIOMCPButtonContentData>();

        /// <summary>
        /// customer content of the buttons
        /// </summary>
        public Dictionary<VMxIOMCPElementIdentityEnum, VMxIOMCPButtonContentData> CustomerMCPButtonContentDictionary
        {
            // Hands out the live dictionary, not a copy, so callers that change it change this
            // container.
            get
            {
                return _buttonContentDictionary;
            }
        }

        #endregion

        #region C-tor, D-tor

        public VMxIOMCPButtonsCustomContent()
        {
            // Milling is the panel type until a successful read sets another one.
            MCPType = VMxIOMCPTypesEnum.Milling;
        }

        #endregion

        #region IMPL interface

        /// <summary>
        /// does container have content data?
        /// </summary>
        /// <returns></returns>
        public bool HasButtonOtherContent(VMxIOMCPElementIdentityEnum identity)
        {
            // Only entries added through AddButtonContentData are found here, so a button without
            // saved content reports false.
            if (_buttonContentDictionary.ContainsKey(identity) == true)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// get button content data
        /// </summary>
        /// <param name="identity"></param>
        /// <returns>null -> can't get because not exists, or problem</returns>
        public VMxIOMCPButtonContentData GetButtonContentData(VMxIOMCPElementIdentityEnum identity)
        {
            try
            {
                // Identity is an enum value type, so the catch below for a null key is not reached
                // from this call.
                if (_buttonContentDictionary.ContainsKey(identity) == false)
                {
                    return null;
                }
            }
            catch (System.ArgumentNullException exc)
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "error set button content data: {0}!", exc.ToString());
                return null;
            }
            

            // Reached only when the key exists, so this indexer does not throw.
            return _buttonContentDictionary[identity];
        }

        /// <summary>
        /// add or if exists replace
        /// </summary>
        /// <param name="identity"></param>
        /// <param name="contentData">not null</param>
        /// <returns></returns>
        public bool AddButtonContentData(VMxIOMCPElementIdentityEnum identity, VMxIOMCPButtonContentData contentData)
        {
            // A null entry is never stored, so every value fetched by identity is non-null.
            if (contentData == null)
            {
                return false;
            }

            // The indexer replaces any earlier entry for the same identity; the last button read
            // wins.
            _buttonContentDictionary[identity] = contentData;

            return true;
        }

        /// <summary>
        /// is called on data read start
        /// -> initialize
        /// </summary>
        public void ClearAllButtonContentData()
        {
            // Clears content only; MCPType keeps its last value until the next read sets it.
            _buttonContentDictionary.Clear();
        }
        #endregion
    }
}
