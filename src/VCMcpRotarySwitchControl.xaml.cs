/*
 * A WPF rotary switch control whose thumb moves around a circle when it is dragged, turned with
 * the arrow keys or turned with the mouse wheel. The calculator object turns positions and steps
 * into a gray-code byte, which is stored in the Value dependency property. Setting Value from
 * outside goes back through the private SetValue overload, which updates the calculator and moves
 * the thumb. Each value taken from the calculator raises the bubbling ValueChanged routed event,
 * and that event runs the attached ICommand with the control's Identity. The label shows
 * DisplayPanelValue, which is Value passed through DisplayValueConverter, and the size and scale
 * properties resize the thumb parts.
 */
using Siemens.SAF.Libraries.Infrastructure.BTrace;
using Siemens.VirtualCommisioning.Utilities;
using Siemens.VirtualPlatform.Middleware.Interfaces;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    public partial class VCMcpRotarySwitchControl : INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the thumb position and the current gray code, and is shared by the input handlers,
        /// the Value callback and the positioning code. It is created in the constructor after
        /// InitializeComponent.
        /// </summary>
        private VCMcpCircuitSliderCalculation _sliderCalculator;
        /// <summary>
        /// Backing field for DisplayPanelValue, which the label binds to by name.
        /// </summary>
        private int _panelDisplayValue = 0;

        /// <summary>
        /// Thumb part sizes in unscaled units. ScaleControl multiplies each by _scaleFactor.
        /// </summary>
        private const int ThumbGridWidth = 12;
        private const int ThumbGridHeight = 20;
        private const int ThumbCircleDiameter = 12;
        private const int ThumbCircleFocusDiameter = 8;
        private const int ThumbCircleFocusMarginTop = 2;
        /// <summary>
        /// Extra downward shift of the thumb grid, multiplied by the scale factor (for example 8 at
        /// scale 2).
        /// </summary>
        private const int Corrector = 4;

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so the DisplayPanelValue setter
        /// raises PropertyChanged for "DisplayPanelValue" and matches the binding path set in the
        /// constructor.
        /// </summary>
        protected void ChangedProperty([CallerMemberName]string propertyChanged=null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyChanged));
        }
        #endregion

        #region Command

        /// <summary>
        /// Raised by UpdateValueFromCalculator whenever a value is read back from the calculator,
        /// whether the user moved the thumb or Value was set from outside.
        /// </summary>
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(VCMcpRotarySwitchControl));

        public event RoutedEventHandler ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        /// <summary>
        /// Attached ICommand property. Setting it on this control subscribes ValueChangedHandler,
        /// so the command runs on each ValueChanged event.
        /// </summary>
        public static readonly DependencyProperty ValueChangedProperty = DependencyProperty.RegisterAttached("ValueChanged", typeof(ICommand), typeof(VCMcpRotarySwitchControl), new UIPropertyMetadata(OnValueChangedPropertyChanged));

        public static ICommand GetValueChanged(DependencyObject dependencyObject)
        {
            return (ICommand)dependencyObject.GetValue(ValueChangedProperty);
        }

        public static void SetValueChanged(DependencyObject dependencyObject, ICommand command)
        {
            dependencyObject.SetValue(ValueChangedProperty, command);
        }

        private static void OnValueChangedPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The property is attached, so it can be set on any DependencyObject. Only this
            // control type gets a subscription, and any other object is ignored.
            VCMcpRotarySwitchControl control = sender as VCMcpRotarySwitchControl;

            if (control == null)
                return;

            // The handler is removed before it is added, so replacing one command with another
            // keeps a single subscription and the command runs once per change.
            if (e.NewValue != null)
            {
                control.ValueChanged -= ValueChangedHandler;
                control.ValueChanged += ValueChangedHandler;
            }
            else
            {
                control.ValueChanged -= ValueChangedHandler;
            }
        }

        private static void ValueChangedHandler(object sender, RoutedEventArgs e)
        {
            ExecuteCommand(sender);
        }

        private static void ExecuteCommand(object sender)
        {
            VCMcpRotarySwitchControl control = sender as VCMcpRotarySwitchControl;
            // The null-conditional covers a sender that is not this control. The command is then
            // null and nothing runs.
            ICommand command = (ICommand)control?.GetValue(ValueChangedProperty);

            if (command == null)
                return;

            // The command receives only the control's Identity, not the new value, so it has to
            // read Value itself if it needs it.
            VMxIOMCPRotarySwitchControlEventArgs eventArgs = new VMxIOMCPRotarySwitchControlEventArgs(control.Identity);
            command.Execute(eventArgs);
        }
        #endregion

        #region Dependency Properties
        public static readonly DependencyProperty ControlSizeProperty =
            DependencyProperty.Register("ControlSize", typeof(double), typeof(VCMcpRotarySwitchControl), new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.None, OnControlSizeChanged));

        public double ControlSize
        {
            get { return (double)GetValue(ControlSizeProperty); }
            set { SetValue(ControlSizeProperty, value); }
        }

        /// <summary>
        /// Height and Width are both set to the new size, which keeps the control square. The
        /// calculator takes the same size to place the circle's centre, and then the thumb parts
        /// are rescaled.
        /// </summary>
        private static void OnControlSizeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs eventArgs)
        {
            double size = (double)eventArgs.NewValue;
            VCMcpRotarySwitchControl slider = (VCMcpRotarySwitchControl)sender;
            slider.Height = size;
            slider.Width = size;
            slider._sliderCalculator.SetCenterOfCircle(size);
            slider.ScaleControl();
        }

        public static readonly DependencyProperty RadiusProperty =
            DependencyProperty.Register("Radius", typeof(double), typeof(VCMcpRotarySwitchControl), new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.None, OnRadiusChanged));

        public double Radius
        {
            get { return (double)GetValue(RadiusProperty); }
            set { SetValue(RadiusProperty, value); }
        }

        /// <summary>
        /// Only passes the radius to the calculator. The thumb is not repositioned until the next
        /// update call.
        /// </summary>
        private static void OnRadiusChanged(DependencyObject sender, DependencyPropertyChangedEventArgs eventArgs)
        {
            double size = (double)eventArgs.NewValue;
            VCMcpRotarySwitchControl slider = (VCMcpRotarySwitchControl)sender;
            slider._sliderCalculator.RadiusOfCircle = size;
        }

        public static readonly DependencyProperty ScaleFactorSliderProperty =
            DependencyProperty.Register("ScaleFactorSlider", typeof(double), typeof(VCMcpRotarySwitchControl), new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.None, OnScaleFactorSliderChanged));

        public double ScaleFactorSlider
        {
            get { return (double)GetValue(ScaleFactorSliderProperty); }
            set { SetValue(ScaleFactorSliderProperty, value); }
        }

        private double _scaleFactor = 1;
        /// <summary>
        /// The factor is cached in _scaleFactor because ScaleControl and UpdateThumbGridPosition
        /// read the field rather than the dependency property.
        /// </summary>
        private static void OnScaleFactorSliderChanged(DependencyObject sender, DependencyPropertyChangedEventArgs eventArgs)
        {
            VCMcpRotarySwitchControl slider = (VCMcpRotarySwitchControl)sender;
            slider._scaleFactor = (double)eventArgs.NewValue;
            slider.ScaleControl();
        }

        public static readonly DependencyProperty BackgroundVisualProperty =
            DependencyProperty.Register("BackgroundVisual", typeof(Visual), typeof(VCMcpRotarySwitchControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, OnBackgroundVisualChanged));

        public Visual BackgroundVisual
        {
            get { return (Visual)GetValue(BackgroundVisualProperty); }
            set { SetValue(BackgroundVisualProperty, value); }
        }

        /// <summary>
        /// A new VisualBrush is built around the given visual on every change and used as the
        /// canvas background.
        /// </summary>
        private static void OnBackgroundVisualChanged(DependencyObject sender, DependencyPropertyChangedEventArgs eventArgs)
        {
            VCMcpRotarySwitchControl slider = (VCMcpRotarySwitchControl)sender;
            VisualBrush visualBrush = new VisualBrush((Visual)eventArgs.NewValue);
            slider.CanvasSlider.Background = visualBrush;
        }

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(byte), typeof(VCMcpRotarySwitchControl), new PropertyMetadata((byte)0, OnValuePropertyChanged));

        public byte Value
        {
            get { return (byte)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// WPF calls this only when the stored byte actually changes. Setting the same value again
        /// does not reach CheckAndUpdateValue.
        /// </summary>
        private static void OnValuePropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(sender is VCMcpRotarySwitchControl control))
                return;

            control.CheckAndUpdateValue();
        }
        #endregion

        // NOTE - only use DisplayPanelValue for displaying the gray code.
        // NEVER use it for computations! Use Value instead.
        public int DisplayPanelValue
        {
            get { return _panelDisplayValue; }
            private set { _panelDisplayValue = value; ChangedProperty(); }
        }

        #region Constructor
        /// <summary>
        /// Builds the calculator with its own gray-code converter. This is separate from
        /// DisplayValueConverter, which is used only for the label.
        /// </summary>
        public VCMcpRotarySwitchControl()
        {
            InitializeComponent();
            _sliderCalculator = new VCMcpCircuitSliderCalculation(new VCMcpGrayCodeConverter());

            // set label for slider value box
            // this solution is used to get all number even the numbers that have no value range 
            // because on some controls the value range isn't only between / so for example for the GP-Switch it's 
            // possible to have 0,1,2,3 but by binding only the value range setting the slider controls 
            // displays only 0,1
            var binding = new System.Windows.Data.Binding { Source = this, Path = new PropertyPath("DisplayPanelValue") };
            // The label's content is bound to DisplayPanelValue through INotifyPropertyChanged on
            // this control rather than through a dependency property.
            SliderValueLabel.SetBinding(ContentProperty, binding);
        }
        #endregion

        /// <summary>
        /// When this is null, UpdateDisplayPanel logs an error and shows 0.
        /// </summary>
        public IVCMcpGrayCodeConverter DisplayValueConverter
        {
            get;
            set;
        }

        public double SliderValueLabelFontSize
        {
            set { SliderValueLabel.FontSize = value; }
        }

        /// <summary>
        /// Passed straight to the calculator. Unlike the angle and step setters, it does not
        /// reposition the thumb.
        /// </summary>
        public int ValueOffset
        {
            set { _sliderCalculator.ValueOffset = value; }
        }

        public VMxIOMCPElementIdentityEnum Identity
        {
            get;
            set;
        }

        /// <summary>
        /// Each of these write-only setters changes the calculator's geometry and then repositions
        /// the thumb. If the calculator's value no longer equals Value, the setter also pushes that
        /// value out and raises ValueChanged.
        /// </summary>
        public double StartAngle
        {
            set
            {
                _sliderCalculator.StartAngle = value;
                UpdateThumbPositionAndSetValue();
            }
        }

        public double OffsetAngle
        {
            set
            {
                _sliderCalculator.OffsetAngle = value;
                UpdateThumbPositionAndSetValue();
            }
        }

        public int StepCount
        {
            set
            {
                _sliderCalculator.StepCount = value;
                UpdateThumbPositionAndSetValue();
            }
        }

        /// <summary>
        /// Dragging works only while the left button is down and the thumb holds keyboard focus.
        /// OnMouseDown gives the thumb that focus.
        /// </summary>
        private void Ellipse_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && ThumbCircleFocus.IsKeyboardFocused)
            {
                // The position is relative to the canvas. For example, with ControlSize 100, a
                // pointer at y 30 becomes 70 measured from the bottom.
                Vector pos = (Vector)e.GetPosition((Canvas)sender);
                // This y-coordinate mirroring is required because we use the bottom for translation of the thumb grid instead of the top margin.
                pos.Y = ControlSize - pos.Y;
                _sliderCalculator.CurrentPos = pos;

                UpdateThumbPositionAndSetValue();
            }
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // switch key to rotate the dial
            switch (e.Key)
            {
                // Up and Right step forward with Next, and Down and Left step back with Prev. Each
                // key press is marked handled so that it does not travel further.
                case Key.Up:
                    {
                        // Focus stays on the thumb, so further keys, the wheel and dragging
                        // keep working.
                        Keyboard.Focus(ThumbCircleFocus);
                        _sliderCalculator.Next();
                        UpdateThumbPositionAndSetValue();
                        e.Handled = true;
                        break;
                    }
                case Key.Down:
                    {
                        Keyboard.Focus(ThumbCircleFocus);
                        _sliderCalculator.Prev();
                        UpdateThumbPositionAndSetValue();
                        e.Handled = true;
                        break;
                    }
                case Key.Left:
                    {
                        Keyboard.Focus(ThumbCircleFocus);
                        _sliderCalculator.Prev();
                        UpdateThumbPositionAndSetValue();
                        e.Handled = true;
                        break;
                    }
                case Key.Right:
                    {
                        Keyboard.Focus(ThumbCircleFocus);
                        _sliderCalculator.Next();
                        UpdateThumbPositionAndSetValue();
                        e.Handled = true;
                        break;
                    }
                // Tab is left unhandled, so focus can leave the control.
                case Key.Tab:
                {
                    // Regular tab navigation.
                    break;
                }
                // Any other key only focuses the thumb and is marked handled, which keeps it from
                // reaching other elements.
                default:
                    {
                        Keyboard.Focus(ThumbCircleFocus);
                        e.Handled = true;
                        break;
                    }
            }
        }

        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // sets keyboard support on the slider control    
            Keyboard.Focus(ThumbCircleFocus);
            e.Handled = true;
        }

        /// <summary>
        /// The wheel acts only while the thumb is focused. A negative delta steps forward with
        /// Next, and a positive delta steps back with Prev.
        /// </summary>
        private void Canvas_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (ThumbCircleFocus.IsKeyboardFocused)
            {
                if (e.Delta < 0)
                {
                    _sliderCalculator.Next();
                }
                else
                {
                    _sliderCalculator.Prev();
                }

                UpdateThumbPositionAndSetValue();
            }
        }

        /// <summary>
        /// Calls the private byte overload below, not DependencyObject.SetValue.
        /// </summary>
        private void CheckAndUpdateValue()
        {
            SetValue(Value);
        }

        /// <summary>
        /// avoidTurnOver is passed through to the calculator. User input passes true, and a value
        /// pushed from outside passes false.
        /// </summary>
        private void UpdateThumbGridPosition(bool avoidTurnOver)
        {
            double angle = _sliderCalculator.GetAngle(avoidTurnOver);

            // Subtracting half the thumb grid's actual size centres the grid on the calculated
            // point. The canvas Bottom offset is used, which is why mouse positions are mirrored
            // before reaching the calculator.
            ThumbGrid.SetValue(Canvas.LeftProperty, _sliderCalculator.GetXPos(angle) - ThumbGrid.ActualWidth / 2);
            ThumbGrid.SetValue(Canvas.BottomProperty, _sliderCalculator.GetYPos(angle) - ThumbGrid.ActualHeight / 2 - Corrector * _scaleFactor);

            // The pivot uses ActualWidth for both coordinates. For the unscaled 12 by 20 grid,
            // that puts it at (6, 6), not at the grid's centre (6, 10).
            ThumbGrid.RenderTransform = new RotateTransform(angle, ThumbGrid.ActualWidth / 2, ThumbGrid.ActualWidth / 2);
        }

        /// <summary>
        /// Used for user input. The thumb is moved first, and then any new gray code the calculator
        /// reports is copied into Value.
        /// </summary>
        private void UpdateThumbPositionAndSetValue()
        {
            UpdateThumbGridPosition(true);
            SetValueFromControlPosition();
        }

        /// <summary>
        /// The label is refreshed first, even when nothing else changes. If the calculator already
        /// holds grayCode, the thumb is not moved. Otherwise the code is written into the
        /// calculator, read back into Value (which raises ValueChanged), and the thumb is placed.
        /// </summary>
        private bool SetValue(byte grayCode)
        {
            UpdateDisplayPanel();

            if (HasGrayCodeValue(grayCode))
            {
                return true;
            }

            if (_sliderCalculator == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Failed to access calculator!");
                return false;
            }

            _sliderCalculator.SetGrayCodeValue(grayCode);
            UpdateValueFromCalculator();

            UpdateThumbGridPosition(false);
            return true;
        }

        /// <summary>
        /// Returns false when the calculator is missing or cannot be read. Callers then go on to
        /// update, instead of treating the value as already set.
        /// </summary>
        private bool HasGrayCodeValue(byte grayCode)
        {
            if (_sliderCalculator == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Failed to access calculator!");
                return false;
            }

            IVCResult<byte> result = _sliderCalculator.GetGrayCodeValue();
            if (!result.Succeeded)
            {
                // This should not happen!
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Failed to read gray code value!");
                return false;
            }

            return result.Value == grayCode;
        }

        /// <summary>
        /// When the calculator's code differs from Value, UpdateValueFromCalculator sets Value.
        /// That fires OnValuePropertyChanged, which re-enters SetValue, and the nested call stops
        /// at HasGrayCodeValue as long as the calculator still reports the same code.
        /// </summary>
        private void SetValueFromControlPosition()
        {
            if (HasGrayCodeValue(Value))
            {
                return;
            }

            UpdateValueFromCalculator();
        }

        private void UpdateValueFromCalculator()
        {
            // Call-back to parent!
            if (_sliderCalculator == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Failed to access calculator!");
                return;
            }

            IVCResult<byte> result = _sliderCalculator.GetGrayCodeValue();
            if (!result.Succeeded)
            {
                // This should not happen!
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Failed to read gray code value!");
                return;
            }

            // Set value in VCMcpRotarySwitchControl:
            Value = result.Value;
            UpdateDisplayPanel();
            // The event bubbles, so parent elements can handle it, and it also drives the attached
            // ICommand.
            RaiseEvent(new RoutedEventArgs(VCMcpRotarySwitchControl.ValueChangedEvent));
        }

        private void UpdateDisplayPanel()
        {
            if (DisplayValueConverter == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't access display value converter!");
                DisplayPanelValue = 0;
                return;
            }

            // The converted number is only for display. Computations use Value.
            DisplayPanelValue = DisplayValueConverter.Convert(Value);
        }

        /// <summary>
        /// For example, at scale 1.5 the grid becomes 18 by 30, the circle 18, the focus circle 12,
        /// and the focus top margin 3.
        /// </summary>
        private void ScaleControl()
        {
            ThumbGrid.Width = ThumbGridWidth * _scaleFactor;
            ThumbGrid.Height = ThumbGridHeight * _scaleFactor;
            ThumbCircle.Height = ThumbCircleDiameter * _scaleFactor;
            ThumbCircle.Width = ThumbCircle.Height;

            ThumbCircleFocus.Height = ThumbCircleFocusDiameter * _scaleFactor;
            ThumbCircleFocus.Width = ThumbCircleFocus.Height;
            // Thickness is a struct, so the margin is copied, changed and assigned back. Changing
            // a field on the property's return value alone would not take effect.
            Thickness margin = ThumbCircleFocus.Margin;
            margin.Top = ThumbCircleFocusMarginTop * _scaleFactor;
            ThumbCircleFocus.Margin = margin;
        }

        /// <summary>
        /// Repositions the thumb after a size change so that it follows the new ActualWidth and
        /// ActualHeight values.
        /// </summary>
        private void ControlSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateThumbGridPosition(true);
        }
    }
}
