/*
 * Routes Loaded events from the emergency button, LEDs, rotary switches, MCP buttons and MPP
 * buttons to the matching commands on the view model, which is also the data context. Each handler
 * first checks for a missing view model and traces an error. Otherwise it runs its command only
 * when CanExecute allows it for the loaded element.
 */
using System.Windows;
using System.Windows.Controls;
using Siemens.VirtualCommisioning.Utilities;
using Siemens.SAF.Libraries.Infrastructure.BTrace;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
	public partial class VMxIOMPP483UI : UserControl
	{
		private readonly IVMxIOMCPViewletViewModel _viewModel;

		public VMxIOMPP483UI(IVMxIOMCPViewletViewModel viewModel)
		{
			// Handlers wired in XAML fire on Loaded, after the control joins the visual tree, so
			// the field below is already set when they run.
			InitializeComponent();
			_viewModel = viewModel;
			DataContext = viewModel;
		}

		private void OnEmergencyButtonLoadedEvent(object sender, RoutedEventArgs e)
		{
			if (_viewModel == null)
			{
				VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access view model!");
			}
			else if (_viewModel.EmergencyButtonLoadedCommand.CanExecute(e.Source))
			{
				_viewModel.EmergencyButtonLoadedCommand.Execute(e.Source);
			}
		}

		private void OnLedLoadedEvent(object sender, RoutedEventArgs e)
		{
			if (_viewModel == null)
			{
				VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access view model!");
			}
			else if (_viewModel.LedLoadedCommand.CanExecute(sender))
			{
				_viewModel.LedLoadedCommand.Execute(sender);
			}
		}

		private void OnRotarySwitchControlLoadedEvent(object sender, RoutedEventArgs e)
		{
			if (_viewModel == null)
			{
				VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access view model!");
			}
			else if (_viewModel.RotarySwitchControlLoadedCommand.CanExecute(sender))
			{
				_viewModel.RotarySwitchControlLoadedCommand.Execute(sender);
			}
		}

		private void OnMcpButtonControlLoadedEvent(object sender, RoutedEventArgs e)
		{
			if (_viewModel == null)
			{
				VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access loaded command!");
			}
			else if (_viewModel.McpButtonControlLoadedCommand.CanExecute(sender))
			{
				_viewModel.McpButtonControlLoadedCommand.Execute(sender);
			}
		}

		/// <summary>
		/// The turning panel has no such handler; this panel also forwards MPP button loads.
		/// </summary>
		private void OnMppButtonControlLoadedEvent(object sender, RoutedEventArgs e)
		{
			if (_viewModel == null)
			{
				VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access view model!");
			}
			else if (_viewModel.MppButtonControlLoadedCommand.CanExecute(sender))
			{
				_viewModel.MppButtonControlLoadedCommand.Execute(sender);
			}
		}
	}
}
