/*
 * Turns a pointer position on a circle into an angle and a step counter for a rotary switch, and
 * back again. Angles are measured from the circle center, with 0 degrees straight up and 90
 * degrees to the left, the same convention GetXPos and GetYPos use to place a point. GetAngle
 * clamps the angle to the arc from StartAngle over OffsetAngle; when StepCount is positive, it
 * also snaps the angle to the nearest step and records the step in _counter. Next and Prev move
 * the position by one step. GetGrayCodeValue and SetGrayCodeValue pass counter plus ValueOffset
 * through the converter.
 */
using Siemens.SAF.Libraries.Infrastructure.BTrace;
using Siemens.VirtualCommisioning.Utilities;
using Siemens.VirtualPlatform.Middleware.Interfaces;
using System;
using System.Windows;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    class VCMcpCircuitSliderCalculation
    {
        /// <summary>
        /// Center in the parent's coordinates; only SetCenterOfCircle sets it, and it stays at zero
        /// until then.
        /// </summary>
        private Vector _centerOfCircle;
        /// <summary>
        /// Knob position in the same coordinates; GetAngle reads exactly (0,0) as angle 0.
        /// </summary>
        private Vector _currentPos;
        private double _radiusOfCircle;
        /// <summary>
        /// The StartAngle setter keeps this value in [0, 360).
        /// </summary>
        private double _startAngle;
        /// <summary>
        /// Width of the usable arc in degrees, starting at _startAngle; it defaults to a full
        /// circle.
        /// </summary>
        private double _offsetAngle;
        /// <summary>
        /// Last clamped angle, which LimitAngle uses to reject a jump across the 0/360 seam.
        /// </summary>
        private double _prevAngle;
        private int _stepCount;
        /// <summary>
        /// Step index counted from _startAngle, written by GetAngle, LimitAngle and
        /// SetGrayCodeValue.
        /// </summary>
        private int _counter;
        /// <summary>
        /// Added to _counter before conversion and subtracted after ConvertBack.
        /// </summary>
        private int _nValueOffset;
        IVCMcpRotarySwitchValueConverter _valueConverter;

        public VCMcpCircuitSliderCalculation(IVCMcpRotarySwitchValueConverter valueConverter)
        {
            this._valueConverter = valueConverter;
            this._startAngle = 0;
            this._offsetAngle = 360;
            this._prevAngle = 0;
            this._stepCount = 0;
            this._counter = 0;
            this._nValueOffset = 0;
        }

        public double RadiusOfCircle
        {
            set
            {
                this._radiusOfCircle = value;
            }
        }

        public double StartAngle
        {
            set
            {
                // The C# % operator keeps the sign of the dividend, so -30 stays -30 and is then
                // moved to 330; 370 gives 10.
                this._startAngle = value % 360;
                if (this._startAngle < 0)
                {
                    this._startAngle += 360;
                }
            }
        }

        public double OffsetAngle
        {
            set
            {
                this._offsetAngle = value;
            }
        }

        public int StepCount
        {
            set
            {
                // Negative counts become 0, which turns off snapping.
                this._stepCount = Math.Max(value, 0);
            }
        }

        public Vector CurrentPos
        {
            set
            {
                this._currentPos = value;
            }
        }

        public int ValueOffset
        {
            set
            {
                this._nValueOffset = value;
            }
        }

        public double GetAngle(bool avoidTurnOver)
        {
            double angle;
            if ((this._currentPos.X == 0) && (this._currentPos.Y == 0))
            {
                angle = 0;
            }
            else
            {
                // AngleBetween returns degrees in (-180, 180], and adding 360 to negatives gives
                // [0, 360). For a point directly left of the center, the vector is (-r, 0) and the
                // result is 90.
                angle = Vector.AngleBetween(this._currentPos - this._centerOfCircle, new Vector(0, -1));
                if (angle < 0)
                {
                    angle += 360;
                }
            }

            // When StepCount is positive, this step also updates _counter and _prevAngle, so
            // GetAngle is not a pure query.
            angle = this.ConvertAngleToRasterAngle(angle, avoidTurnOver);
            return angle;
        }

        public double GetCounter()
        {
            return this._counter;
        }

        /// <summary>
        /// Inverse of GetAngle: subtracting r·cos and r·sin from the center puts angle 0 at the top
        /// and 90 at the left.
        /// </summary>
        public double GetYPos(double angle)
        {
            return this._centerOfCircle.Y - this.GetY(angle);
        }

        public double GetXPos(double angle)
        {
            return this._centerOfCircle.X - this.GetX(angle);
        }

        public void Next()
        {
            // The current angle is snapped first, so the step starts from a raster position. The
            // new angle is not clamped here, only at the next GetAngle call.
            double newAngle = this.GetAngle(true) + this.GetStepAngleSize();
            this._currentPos = new Vector(this._centerOfCircle.X - this.GetX(newAngle), this._centerOfCircle.Y - this.GetY(newAngle));
        }

        public void Prev()
        {
            double newAngle = this.GetAngle(true) - this.GetStepAngleSize();
            this._currentPos = new Vector(this._centerOfCircle.X - this.GetX(newAngle), this._centerOfCircle.Y - this.GetY(newAngle));
        }

        /// <summary>
        /// Treats the parent as square, so the center sits at half its size on both axes.
        /// </summary>
        public void SetCenterOfCircle(double parentSize)
        {
            this._centerOfCircle = new Vector(parentSize / 2, parentSize / 2);
        }

        public IVCResult<byte> GetGrayCodeValue()
        {
            if (this._valueConverter == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "No value converter!");
                return new VCResult<byte>();
            }

            int value = this._counter + _nValueOffset;
            return this._valueConverter.Convert(value);
        }

        public bool SetGrayCodeValue(byte value)
        {
            if (this._valueConverter == null)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "No value converter!");
                return false;
            }

            IVCResult<int> pos = this._valueConverter.ConvertBack(value);
            if ( !pos.Succeeded )
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Can't read position!");
                return false;
            }

            // Positions below ValueOffset give a negative counter and are rejected.
            this._counter = pos.Value - _nValueOffset;
            if (this._counter < 0)
            {
                VCTracer.Trace(SLBTraceLevelProvider.Err(), "Invalid position!");
                return false;
            }

            // Places the knob directly from the counter; for example, start 0, step 30 and counter
            // 2 give 60 degrees. _prevAngle is not updated here.
            double newAngle = this._startAngle + this._counter * this.GetStepAngleSize();
            this._currentPos = new Vector(this._centerOfCircle.X - this.GetX(newAngle), this._centerOfCircle.Y - this.GetY(newAngle));

            return true;
        }

        private double GetY(double angle)
        {
            return Math.Cos(this.GetRadiant(angle)) * this._radiusOfCircle;
        }

        private double GetX(double angle)
        {
            return Math.Sin(this.GetRadiant(angle)) * this._radiusOfCircle;
        }

        private double GetRadiant(double degree)
        {
            return degree / 180 * Math.PI;
        }

        private double GetDegree(double radiant)
        {
            return radiant * 180 / Math.PI;
        }

        /// <summary>
        /// Snapping walks from _startAngle in whole steps until it is within half a step of the
        /// angle. With start 0 and step 30, an angle of 44 gives 30 and counter 1, 46 gives 60 and
        /// counter 2, and exactly 45 stays at 30.
        /// </summary>
        private double ConvertAngleToRasterAngle(double angle, bool avoidTurnOver)
        {
            if (0 == this._stepCount)
            {
                // No steps, no raster => return direct angle!
                return angle;
            }

            angle = LimitAngle(angle, avoidTurnOver);

            double angleStep = this.GetStepAngleSize();
            double newAngle = this._startAngle;
            int counter = 0;
            // Find the exact position of the current angle
            while ( newAngle < (angle - angleStep / 2))
            {
                newAngle += angleStep; 
                counter++;
            }

            // This overwrites the counter that LimitAngle set for clamped angles; for those angles
            // the loop reaches the same index, 0 or StepCount.
            this._counter = counter;
             
            return newAngle;
        }

        private double LimitAngle(double angle, bool avoidTurnOver)
        {
            if (avoidTurnOver)
            {
                // A move from below 90 to 270 or above, or the reverse, counts as crossing the top
                // seam and is ignored by keeping the previous angle. This way, dragging past 0
                // does not jump to the far end of the arc.
                if (((this._prevAngle < 90) && (angle >= 270)) || ((this._prevAngle > 270) && (angle < 90)))
                {
                    angle = this._prevAngle;
                }
            }
            // Angles below the start clamp to step 0, and angles past the end clamp to step
            // StepCount.
            double endAngle = this._startAngle + this._offsetAngle;
            if (angle < this._startAngle)
            {
                this._counter = 0;
                angle = this._startAngle;
            }
            else
            {
                if (angle > endAngle)
                {
                    this._counter = this._stepCount;
                    angle = endAngle;
                }
            }

            // Stores the clamped angle, not the raw one, so the seam check compares against a
            // position inside the arc.
            this._prevAngle = angle;
            return angle;
        }

        private double GetStepAngleSize()
        {
            // An offset of 270 over 9 steps gives 30 degrees per step. Without steps there is no
            // raster, so the step is 0 and Next, Prev and SetGrayCodeValue keep a finite angle.
            return (0 == this._stepCount) ? 0 : this._offsetAngle / this._stepCount;
        }
    }
}
