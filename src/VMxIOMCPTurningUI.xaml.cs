/*
 * Connects the turning panel's XAML-attached Loaded events to commands on the injected view model,
 * which is also the data context for bindings. Each handler hands the loaded element to its
 * command when CanExecute allows it. If no view model was supplied, the handler traces an error
 * and does nothing else.
 */
using System.Windows;
using System.Windows.Controls;
using Siemens.VirtualCommisioning.Utilities;
using Siemens.SAF.Libraries.Infrastructure.BTrace;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
	public partial class VMxIOMCPTurningUI : UserControl
	{
		/// <summary>
		/// Set once in the constructor. The constructor does not check its argument, so this can be
		/// null, which is why every handler tests it first.
		/// </summary>
		private readonly IVMxIOMCPViewletViewModel _viewModel;

		public VMxIOMCPTurningUI(IVMxIOMCPViewletViewModel mcpViewModel)
		{
			InitializeComponent();
			_viewModel = mcpViewModel;
			DataContext = mcpViewModel;
		}

		private void OnEmergencyButtonLoadedEvent(object sender, RoutedEventArgs e)
		{
			if (_viewModel == null)
			{
				VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access view model!");
				return;
			}
			// Unlike the other handlers, this one passes the routed event's Source to the command
			// rather than sender.
			if (_viewModel.EmergencyButtonLoadedCommand.CanExecute(e.Source))
			{
				_viewModel.EmergencyButtonLoadedCommand.Execute(e.Source);
			}
		}

		private void OnLedLoadedEvent(object sender, RoutedEventArgs e)
		{
			if (_viewModel == null)
			{
				VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access view model!");
				return;
			}
			if (_viewModel.LedLoadedCommand.CanExecute(sender))
			{
				_viewModel.LedLoadedCommand.Execute(sender);
			}
		}

		private void OnMcpButtonControlLoadedEvent(object sender, RoutedEventArgs e)
		{
			if (_viewModel == null)
			{
				VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access view model!");
				return;
			}
			if (_viewModel.McpButtonControlLoadedCommand.CanExecute(sender))
			{
				_viewModel.McpButtonControlLoadedCommand.Execute(sender);
			}
		}

		private void OnRotarySwitchControlLoadedEvent(object sender, RoutedEventArgs e)
		{
			if (_viewModel == null)
			{
				VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access view model!");
				return;
			}
			if (_viewModel.RotarySwitchControlLoadedCommand.CanExecute(sender))
			{
				_viewModel.RotarySwitchControlLoadedCommand.Execute(sender);
			}
		}
	}
}
