using System.Collections.ObjectModel;
using Siemens.SAF.Libraries.Infrastructure.BTrace;
using Siemens.VirtualCommisioning.Utilities;
using Siemens.VirtualCommisioning.Utilities.Interfaces;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// Used to manage the logical MCP I/O element within a generic way.
    /// If one of the managed MCP I/O elements changes its logical value due to a user-triggered change, then
    /// the callback setter of the corresponding VMxIOMCPInputElement is called.
    /// In this setter, it's expected to call the AddChangedElement method of this class as soon as the detected change is a valid user change.
    /// Therefore it's needed to set the unique oa element identity to all added VMxIOMCPInputElements first using the SetIdentity method of each element.
    /// If all needed MCP I/O elements have been added and the unique oa element identities have been set, simply call the WriteChangedInputValuesAndClearJournal() method.
    /// </summary>
    public class VMxIOMCPElementManager
    {
        /// <summary>
        /// List containing all VMxIOMCPInputElements that have been added by the AddElement method.
        /// If one of the managed MCP I/O elements changes its logical value due to a user-triggered change, then
        /// the callback setter of the corresponding VMxIOMCPInputElement is called.
        /// Within this setter, the user must call the AddChangedElement method. The corresponding VMxIOMCPInputElement
        /// must be added to the _changedElementJournal list using the AddChangedElement() method.
        /// </summary>
        private Collection<IVMxIOMCPInputElement> _changedElementJournal;

        /// <summary>
        /// The oa station. Used within this class to write all changed elements to the OA station within one write operation.
        /// </summary>
        private readonly IVMxIOOAStation _oaStation;

        /// <summary>
        /// The changed value commit lock.
        /// </summary>
        private readonly object _changedValueCommitLock = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="VMxIOMCPElementManager"/> class.
        /// </summary>
        /// <param name="oaStation">The oa station is needed to write all changed elements within one write operation to the OA.
        /// The OA station is used to instantiate the elements as well and write the corresponding value within the OA.</param>
        public VMxIOMCPElementManager(IVMxIOOAStation oaStation)
        {
            // The journal starts empty, so the first write call returns true without writing
            // anything.
            this._changedElementJournal = new Collection<IVMxIOMCPInputElement>();
            this._oaStation = oaStation;
        }

        /// <summary>
        /// Adds a changed element to the list of changed element journal.
        /// </summary>
        /// <param name="element">Changed element.</param>
        /// <returns><c>true</c> on success; otherwise, <c>false</c>.</returns>
        public bool AddChangedElement(IVMxIOMCPInputElement element)
        {
            if (element == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Invalid changed element!");
                return false;
            }

            if (this._changedElementJournal == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access changed value journal!");
                return false;
            }

            // Adding and committing take the same lock, so an element cannot be added while the
            // journal is being replaced.
            lock (this._changedValueCommitLock)
            {
                // Elements are compared by reference, so the same element is queued at most once
                // per cycle, no matter how often it changes.
                if (!IsKnownElement(element))
                {
                    this._changedElementJournal.Add(element);
                }
            }

            return true;
        }

        /// <summary>
        /// Determines whether the given element is already known within the changed element journal.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns><c>true</c> if known; otherwise <c>false</c>.</returns>
        private bool IsKnownElement(IVMxIOMCPInputElement element)
        {
            if (this._changedElementJournal == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access changed value journal!");
                return false;
            }

            // This must be called while holding _changedValueCommitLock, as AddChangedElement
            // does.
            foreach (IVMxIOMCPInputElement knownElement in this._changedElementJournal)
            {
                if (element == knownElement)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Write the changed element values to OA, clears the change element journal.
        /// </summary>
        /// <returns><c>true</c> on success; otherwise, <c>false</c>.</returns>
        public bool WriteChangedInputValuesAndClearJournal()
        {
            if (this._changedElementJournal == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access changed element journal!");
                return false;
            }

            lock (this._changedValueCommitLock)
            {
                // nothing to do
                if (this._changedElementJournal.Count == 0)
                {
                    return true;
                }

                // Elements that still have queued values are carried over into the next journal,
                // one value per cycle.
                var newJournal = new Collection<IVMxIOMCPInputElement>();

                // write all values to the OA station
                foreach (IVMxIOMCPInputElement element in this._changedElementJournal)
                {
                    // A failure returns right away and the journal is left unchanged, so every
                    // element, including ones already written, is written again next time.
                    if (!element.WriteValueToOA())
                    {
                        VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't write value to oa!");
                        return false;
                    }

                    // The job is inserted only after SetValue succeeded for this element.
                    if (!element.WriteJobList())
                    {
                        VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't write job list!");
                        return false;
                    }

                    if (element.HasSavedValues())
                    {
                        newJournal.Add(element);
                    }
                }

                this._changedElementJournal.Clear();
                // The old collection is cleared and then replaced, so the journal now holds only
                // the elements with values still pending.
                this._changedElementJournal = newJournal;
            }
            return true;
        }
    }
}
