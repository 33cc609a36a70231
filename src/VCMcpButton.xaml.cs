/*
 * Shows one of two prepared contents on an MCP button, one for the released state and one for the
 * pressed state. Each state change of the inner mcpButton is passed to the bound Command as a
 * VMxIOMCPButtonEventArgs carrying Identity and the pressed flag. In Toggle mode each press flips
 * a latched value and releases are ignored; otherwise the shown content and the flag follow the
 * inner button. OnContentChanged and ChangeButtonContent rebuild both contents from image bytes or
 * text on the UI dispatcher, then show whichever one matches the current isPressed.
 * OnResetButtonStateEvent sets the state from outside without running the Command.
 */
using Siemens.SAF.Libraries.Infrastructure.BTrace;
using Siemens.VirtualCommisioning.Utilities;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    public partial class VCMcpButton : UserControl, IVCMcpButtonChangeContent
    {
        /// <summary>
        /// Registered as a dependency property so Command can be bound from XAML;
        /// OnStateChangedEvent checks CanExecute and then runs it on every state change.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(VCMcpButton));
        private readonly VMxIOMCPButtonContentHelper _buttonContentHelper = new VMxIOMCPButtonContentHelper();

        /// <summary>
        /// Latched on/off value used only while Toggle is true; each press flips it, and
        /// OnResetButtonStateEvent overwrites it.
        /// </summary>
        private bool _toggleValue;
        /// <summary>
        /// Last state shown and reported; it picks between _pressedContent and _unpressedContent
        /// whenever the content is rebuilt or reset.
        /// </summary>
        private bool isPressed;
        /// <summary>
        /// Kept so the released content can be restored after the pressed one was shown; it is set
        /// only through the Source setter.
        /// </summary>
        private Object _unpressedContent;
        private Object _pressedContent;

        public VCMcpButton()
        {
            InitializeComponent();
            Toggle = false;
            _toggleValue = false;
            // Subscribed after InitializeComponent because mcpButton is a named XAML element that
            // is assigned during that call.
            this.mcpButton.StateChangedEvent += this.OnStateChangedEvent;
        }

        public ICommand Command
        {
            get
            {
                return (ICommand)this.GetValue(CommandProperty);
            }
            set
            {
                this.SetValue(CommandProperty, value);
            }
        }

        /// <summary>
        /// The setter shows the value immediately and also keeps it as the released content. The
        /// getter returns whatever is shown at the moment, which may be the pressed content.
        /// </summary>
        public Object Source
        {
            set
            {
                this.mcpButtonContent.Content = value;
                _unpressedContent = value;
            }
            get => mcpButtonContent.Content;
        }

        public Object SourcePressed
        {
            // Only stored here; it becomes visible when the state turns pressed or the content is
            // refreshed.
            set => _pressedContent = value;
            get => _pressedContent;
        }

        public VMxIOMCPElementIdentityEnum Identity { get; set; }
        public bool Toggle { get; set; }

        /// <summary>
        /// Events for another Identity return silently, before the content data is checked.
        /// </summary>
        public void OnContentChanged(object sender, VMxIOMCPContentChangedEventArgs contentChangedEventArgs)
        {
            if (Identity != contentChangedEventArgs.Identity)
            {
                return;
            }

            if (null == contentChangedEventArgs?.NewElementContentData)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "invalid button content data!");
                return;
            }

            if (!ChangeButtonContent(contentChangedEventArgs.NewElementContentData))
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "can't change button content!");
                return;
            }
        }

        /// <summary>
        /// Sets both isPressed and the toggle latch from the event, so a later toggle press flips
        /// from the reset state. Unlike OnStateChangedEvent, it does not run the Command.
        /// </summary>
        public void OnResetButtonStateEvent(object sender, VMxIOMCPButtonEventArgs eventArgs)
        {
            if (Identity != eventArgs.Identity)
            {
                return;
            }

            isPressed = eventArgs.Pressed;
            _toggleValue = eventArgs.Pressed;
            mcpButtonContent.Content = isPressed ? _pressedContent : _unpressedContent;
        }

        public void OnStateChangedEvent(object sender, VMxIOMCPButtonStateEventArgs eventArgs)
        {
            // A release (Pressed false) keeps the latch and a press inverts it. Press, release,
            // press gives true, true, false, so the button stays down until it is pressed again.
            if (Toggle)
            {
                _toggleValue = (eventArgs.Pressed) ? !_toggleValue : _toggleValue;
                isPressed = _toggleValue;
                mcpButtonContent.Content = (_toggleValue) ? _pressedContent : _unpressedContent;
            }
            else
            {
                // Here the shown content comes from mcpButton.IsPressed, while the reported flag
                // comes from the event args.
                mcpButtonContent.Content = mcpButton.IsPressed ? _pressedContent : _unpressedContent;
                isPressed = eventArgs.Pressed;
            }

            // The args carry the state after the toggle or follow logic above, so in Toggle mode a
            // release repeats the latched value.
            var commandArgs = new VMxIOMCPButtonEventArgs(Identity, isPressed);
            if (Command.CanExecute(commandArgs))
            {
                Command.Execute(commandArgs);
            }
        }

        public bool ChangeButtonContent(VMxIOMCPButtonContentData contentData)
        {
            if (null == contentData)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "invalid button content data!");
                return false;
            }

            // When called off the UI thread, the work is rerun synchronously through the
            // dispatcher, and true is returned whatever that inner call yields.
            if (!Application.Current.Dispatcher.CheckAccess())
            {
                Application.Current.Dispatcher.Invoke(() => ChangeButtonContent(contentData));
                return true;
            }

            // Image and Text build new released and pressed contents through Source and
            // SourcePressed. If a helper hits an error, it only traces and returns, leaving the
            // earlier contents in place, and this method still returns true.
            switch (contentData.ContentType)
            {
                case VMxIOMCPContentTypesEnum.Image:
                    CreateAndSetImageContent(contentData);
                    break;
                case VMxIOMCPContentTypesEnum.Text:
                    CreateAndSetTextContent(contentData);
                    break;
                default:
                    VCTracer.Trace(SLBTraceLevelProvider.Err(), "invalid button content type!");
                    return false;
            }

            // Source has just put the released content on screen, so this line picks the content
            // matching the current state again and keeps a pressed button shown as pressed.
            mcpButtonContent.Content = (isPressed) ? _pressedContent : _unpressedContent;
            return true;
        }

        /// <summary>
        /// Builds two separate canvases and text blocks, because a WPF element can have only one
        /// parent and cannot sit in both contents.
        /// </summary>
        void CreateAndSetTextContent(VMxIOMCPButtonContentData contentData)
        {
            var brushUp = new SolidColorBrush(Colors.White);
            var brushDown = new SolidColorBrush(Colors.Gray);
            FontFamily fontFamily = null;

            // FindResource throws when a key is missing, and then nothing is changed. A resource
            // of the wrong type yields null through the as casts instead, replacing the white and
            // gray defaults.
            try
            {
                brushUp = FindResource("BrushBtnGrayNormal") as SolidColorBrush;
                brushDown = FindResource("BrushBtnGrayPressed") as SolidColorBrush;
                fontFamily = FindResource("SCSGSiemensSansGlobal") as FontFamily;
            }
            catch (ResourceReferenceKeyNotFoundException ex)
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "can't get button resource: {0}", ex.ToString());
                return;
            }
            catch (ArgumentNullException ex)
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "can't get button resource: {0}", ex.ToString());
                return;
            }

            var buttonCanvasUp = _buttonContentHelper.GetButtonCanvas(brushUp);
            buttonCanvasUp.Children.Add(_buttonContentHelper.CreateTextBlock(contentData.TextContent, contentData.TextFontSize, contentData.TextColor, fontFamily));

            var buttonCanvasDown = _buttonContentHelper.GetButtonCanvas(brushDown);
            buttonCanvasDown.Children.Add(_buttonContentHelper.CreateTextBlock(contentData.TextContent, contentData.TextFontSize, contentData.TextColor, fontFamily));

            this.Source = buttonCanvasUp;
            this.SourcePressed = buttonCanvasDown;
        }

        /// <summary>
        /// The pressed look differs from the released one only by the shadow rectangle added on
        /// top; both canvases use the normal gray brush.
        /// </summary>
        void CreateAndSetImageContent(VMxIOMCPButtonContentData contentData)
        {
            var brushUp = new SolidColorBrush(Colors.White);
            try
            {
                brushUp = FindResource("BrushBtnGrayNormal") as SolidColorBrush;
            }
            catch (ResourceReferenceKeyNotFoundException ex)
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "can't get button color: {0}", ex.ToString());
                return;
            }
            catch (ArgumentNullException ex)
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "can't get button color: {0}", ex.ToString());
                return;
            }

            var imageSource = new BitmapImage();
            try
            {
                // A null ImageContentBin makes the MemoryStream constructor throw
                // ArgumentNullException, which is traced and leaves the content unchanged.
                var stream = new MemoryStream(contentData.ImageContentBin);
                stream.Position = 0;
                imageSource.BeginInit();
                imageSource.StreamSource = stream;
                imageSource.EndInit();
            }
            catch (ArgumentNullException ex)
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "set button content ArgumentNullException: {0}!", ex.ToString());
                return;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "set button content ArgumentOutOfRangeException: {0}!", ex.ToString());
                return;
            }
            catch (ObjectDisposedException ex)
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "set button content ObjectDisposedException: {0}!", ex.ToString());
                return;
            }
            catch (InvalidOperationException ex)
            {
                VCTracer.Text(SLBTraceLevelProvider.Err(), "set button content InvalidOperationException: {0}!", ex.ToString());
                return;
            }

            // One BitmapImage is shared as the source of two Image elements; only the elements
            // themselves need to be distinct.
            var imageUp = new Image();
            imageUp.Source = imageSource;
            var buttonCanvasUp = _buttonContentHelper.GetButtonCanvas(brushUp);
            buttonCanvasUp.Children.Add(_buttonContentHelper.CreateScaledImage(imageUp));

            var imageDown = new Image();
            imageDown.Source = imageSource;
            var buttonCanvasDown = _buttonContentHelper.GetButtonCanvas(brushUp);
            buttonCanvasDown.Children.Add(_buttonContentHelper.CreateScaledImage(imageDown));
            buttonCanvasDown.Children.Add(_buttonContentHelper.CreateShadowRectangle());

            this.Source = buttonCanvasUp;
            this.SourcePressed = buttonCanvasDown;
        }
    }
}
