using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// Extended Button class that provides an additional Event OnStateChanged that is called, when the button 
    /// is in pressed state and in released state.
    /// </summary>
    public class VCMcpUpDownEventButton : Button
    {
        /// <summary>
        /// Constructor of the VCMcpUpDownEventButton.
        /// </summary>
        public VCMcpUpDownEventButton() : base()
        {
        }

        /// <summary>
        /// OnStateChanged event that is called on button pressed
        /// and in unpressed state.
        /// </summary>
        public event EventHandler<VMxIOMCPButtonStateEventArgs> StateChangedEvent;

        /// <summary>
        /// Not used by this class; kept for callers that switch the content by state.
        /// </summary>
        public object PressedContent { get; set; }

        public object ReleasedContent { get; set; }

        /// <summary>
        /// Invoked when an unhandled Mouse.MouseDown attached event reaches an element in its route that is 
        /// derived from this class. Implement this method to add class handling for this event.
        /// </summary>
        /// <param name="e">The MouseButtonEventArgs that contains the event data. The event data reports that one or more mouse buttons were pressed.</param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Base handling runs first so the normal press and capture behaviour still happens;
            // Handled stops the press from going further up the tree.
            base.OnMouseLeftButtonDown(e);
            e.Handled = true;
            OnStateChanged(true);            
        }

        /// <summary>
        /// Invoked when an unhandled Mouse.MouseUp routed event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event.
        /// </summary>
        /// <param name="e">The MouseButtonEventArgs that contains the event data.</param>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            e.Handled = true;
            // Released is reported on every left-button-up the button receives, even when no
            // pressed report came before it.
            OnStateChanged(false);        
        }

        /// <summary>
        /// Click event is not used.
        /// </summary>
        protected override void OnClick()
        {
        }

        /// <summary>
        /// Invokes the event handler if it is set.
        /// </summary>
        /// <param name="pressed"></param>
        private void OnStateChanged(bool pressed)
        {
            StateChangedEvent?.Invoke(this, new VMxIOMCPButtonStateEventArgs(pressed));
        }
    }
}
