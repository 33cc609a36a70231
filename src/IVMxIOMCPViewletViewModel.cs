/*
 * Declares the commands a view runs as its emergency button, LEDs, rotary switches, MPP buttons
 * and MCP buttons load; implementers define each command's action.
 */
namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    using System.Windows.Input;

    public interface IVMxIOMCPViewletViewModel
    {
        ICommand EmergencyButtonLoadedCommand { get; }

        ICommand LedLoadedCommand { get; }

        ICommand RotarySwitchControlLoadedCommand { get; }
        
        ICommand MppButtonControlLoadedCommand { get; }

        ICommand McpButtonControlLoadedCommand { get; }
    }
}
