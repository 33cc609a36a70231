using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security;
using System.Windows;

#region Assembly Attribute Configuration

//web-help--

//web-help Special Settings

//web-help In order to ensure that an event can be subscribed to, a viewlet
//web-help must define a static property called "ViewletCallByNameInterface"
//web-help returning a dictionary(not required if no events are to be published).

//web-help  public static Dictionary<string, IMethod> ViewletCallByNameInterface

//web-help
//web-help Note the search is case sensitive!
//web-help

//web-context VMxIOMCPViewlet

//web-version 1.2.2.6

//web-io VMxIOMCPViewlet.VMxIOMCPViewletComponent.GetMemoryToSnapshotState()
//web-io VMxIOMCPViewlet.VMxIOMCPViewletComponent.SetMemoryFromSnapshotState(string)
//web-help Components to save and restore viewlet states

//web-bHandleSaveRestoreStateRequest--BTEMObserver_Common.VMxIOMCPViewlet.VMxIOMCPViewletComponent

//web-event VMxIOMCPViewlet.VMxIOMCPViewletComponent.VMxIOMCPElementStateChanged(VMxIOMCPBusEventArgs)
//web-help common event to engineering bus to inform on change of Element's(LED/Push Button) hardware status
#endregion Assembly Attribute Configuration
