/*
 * Combines two LED view models, the first on the left and the second on the right, and exposes
 * them together as Items. SelectedColor switches their states: Red lights both, Green only the
 * second, and anything else, including null, turns both off. Direction sets which way each needle
 * points, so the two needles always face opposite ways.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SVCC.Utilities;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    public partial class VMxIOMCPTwoLedViewModelSample : Observable
    {
        private VMxIOMCPLedPositionEnum _direction;
        /// <summary>
        /// Both LEDs are created once and never replaced, so Items and the setters below always
        /// refer to the same two objects.
        /// </summary>
        private readonly VMxIOMCPLedViewModelSample _ledOne;
        private readonly VMxIOMCPLedViewModelSample _ledTwo;
        private string _selectedColor;

        public VMxIOMCPTwoLedViewModelSample()
        {
            _ledOne = new VMxIOMCPLedViewModelSample {Position = VMxIOMCPLedPositionEnum.Left};
            _ledTwo = new VMxIOMCPLedViewModelSample {Position = VMxIOMCPLedPositionEnum.Right};
            IsSelectedGreen = true;

            Items = new List<VMxIOMCPLedViewModelSample>
            {
                _ledOne,
                _ledTwo
            };

            // Aligns the needles with the starting _direction, since the Direction setter only
            // updates them when the value changes.
            UpdateNeedleDirections();
        }

        #region Properties

        public IEnumerable<VMxIOMCPLedViewModelSample> Items { get; }

        public string SelectedColor
        {
            get => _selectedColor;
            set
            {
                if (_selectedColor != value)
                {
                    _selectedColor = value;
                    // States are switched before the notification, so listeners of SelectedColor
                    // already see the new LED states.
                    SetColor(_selectedColor);
                    OnPropertyChanged();
                }
            }
        }

        public VMxIOMCPLedPositionEnum Direction
        {
            get => _direction;
            set
            {
                if(_direction != value)
                {
                    _direction = value;
                    OnPropertyChanged();
                    UpdateNeedleDirections();
                }
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Right points the first needle left and the second right; any other direction gives the
        /// reverse.
        /// </summary>
        private void UpdateNeedleDirections()
        {
            if(_direction == VMxIOMCPLedPositionEnum.Right)
            {
                _ledOne.Direction = VMxIOMCPLedHexagonPositionEnum.NeedleLeft;
                _ledTwo.Direction = VMxIOMCPLedHexagonPositionEnum.NeedleRight;
            }
            else
            {
                _ledOne.Direction = VMxIOMCPLedHexagonPositionEnum.NeedleRight;
                _ledTwo.Direction = VMxIOMCPLedHexagonPositionEnum.NeedleLeft;
            }
        }

        /// <summary>
        /// Matching is case-sensitive, so "red" falls to the default and turns both LEDs off.
        /// </summary>
        private void SetColor(string color)
        {
            switch (color)
            {
                case "Red":
                    _ledOne.State = _ledTwo.State = true;
                    break;

                case "Green":
                    // Lamp two on, lamp one off.
                    _ledTwo.State = true;
                    _ledOne.State = false;
                    break;

                default:
                    _ledOne.State = _ledTwo.State = false;
                    break;
            }
        }

        #endregion Methods
    }
}
