// The host's part and no more: the stand-in OA station, the viewlet component on it, a window
// showing its view, and a timer calling its cycle on each data update.
using System;
using System.Windows;
using System.Windows.Threading;
using CommunityToolkit.Mvvm.Input;
using Siemens.VirtualCommisioning.Utilities;
using Siemens.VirtualPlatform.Common.VMxIOMCPViewlet;

internal static class Program
{
    [STAThread]
    private static void Main()
    {
        var application = new Application();
        var component = new VMxIOMCPViewletComponent(new VMxIOOAStation());

        // Stand-in for the operator panel software, which receives the OP keys' codes: it only
        // writes each key code and its pressed state to the console.
        component.ViewModel.OpButtonCommand = new RelayCommand<VMxIOOPButtonEventArgs>(args => Console.WriteLine($"OP key {args.Keycode} pressed: {args.Pressed}"));

        var timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(100) };
        timer.Tick += (sender, e) => component.ProcessDataCycle();
        timer.Start();

        application.Run(new Window { Title = "Machine control panel", Content = component.View, Width = 800, SizeToContent = SizeToContent.Height });
    }
}
