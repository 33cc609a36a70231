using System.Windows.Controls;
using Siemens.SAF.Libraries.Infrastructure.BTrace;
using Siemens.VirtualCommisioning.Utilities;
using Siemens.VirtualCommisioning.Utilities.Interfaces;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// The class the host creates with its OA station. It reads the user's saved panel setup,
    /// builds the elements of both panels and sets the current panel's going; the host calls
    /// ProcessDataCycle on each data update.
    /// </summary>
    public class VMxIOMCPViewletComponent
    {
        #region M-ds

        /// <summary>
        /// The saved panel setup: the panel type and the custom key faces.
        /// </summary>
        private readonly VMxIOMCPButtonsCustomContent _buttonsCustomContent = new VMxIOMCPButtonsCustomContent();

        private readonly VMxIOMCPElementContainer _elementContainer;

        private readonly VMxIOMCPElementManager _elementManager;

        private UserControl _view;

        #endregion

        #region C-tor

        public VMxIOMCPViewletComponent(IVMxIOOAStation oaStation)
        {
            // A missing or unreadable file keeps the Milling default.
            if (!new VMxIOMCPElementDataReader(_buttonsCustomContent).ReadDataAndFill())
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "No saved panel setup read, panel type {0}", _buttonsCustomContent.MCPType);
            }

            _elementContainer = new VMxIOMCPElementContainer(_buttonsCustomContent);
            _elementManager = new VMxIOMCPElementManager(oaStation);
            ViewModel = new VMxIOMCPViewletViewModel(_elementContainer, _elementManager, _buttonsCustomContent);

            if (!_elementContainer.Init(oaStation))
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't create mcp elements!");
                return;
            }

            // Every input element is journaled once, so the first cycle writes the panel's
            // resting state; the inverted stop keys then read true.
            foreach (IVMxIOMCPInputElement inputElement in _elementContainer.McpInputElementContainer.Values)
            {
                if (AssignIdentity(inputElement))
                {
                    _elementManager.AddChangedElement(inputElement);
                }
            }

            foreach (IVMxIOMCPLedElement ledElement in _elementContainer.McpOutputElementContainer.Values)
            {
                AssignIdentity(ledElement);
            }
        }

        #endregion

        #region Properties

        public VMxIOMCPViewletViewModel ViewModel { get; }

        /// <summary>
        /// The element tables of the current panel.
        /// </summary>
        public IVMxIOMCPElementContainer ElementContainer => _elementContainer;

        /// <summary>
        /// The panel of the saved type, created when first asked for.
        /// </summary>
        public UserControl View
        {
            get
            {
                if (_view == null)
                {
                    _view = _buttonsCustomContent.MCPType == VMxIOMCPTypesEnum.MPP483 ? new VMxIOMPP483UI(ViewModel) : new VMxIOMCPTurningUI(ViewModel);
                }

                return _view;
            }
        }

        #endregion

        #region Process functions

        /// <summary>
        /// One data cycle: every lamp reads its output bit, then the changed inputs are written.
        /// </summary>
        /// <returns><c>true</c> if all reads and the write succeeded.</returns>
        public bool ProcessDataCycle()
        {
            var ledElements = _elementContainer.McpOutputElementContainer;
            if (ledElements == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access led elements!");
                return false;
            }

            bool readOk = true;
            foreach (IVMxIOMCPLedElement ledElement in ledElements.Values)
            {
                readOk &= ledElement.ReadValueFromOA();
            }

            return _elementManager.WriteChangedInputValuesAndClearJournal() & readOk;
        }

        #endregion

        #region helper functions

        /// <summary>
        /// Each element kind resolves its own symbols; a failure is traced by the element.
        /// </summary>
        private static bool AssignIdentity(IVMxIOMCPElement element)
        {
            switch (element)
            {
                case VMxIOMCPButtonElement button:
                    return button.AssignIdentity();
                case VMxIOMCPKeySwitchElement keySwitch:
                    return keySwitch.AssignIdentity();
                case VMxIOMCPRotarySwitchElement rotarySwitch:
                    return rotarySwitch.AssignIdentity();
                case VMxIOMCPLedElement led:
                    return led.AssignIdentity();
                default:
                    return false;
            }
        }

        #endregion
    }
}
