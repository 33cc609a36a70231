/*
 * Holds one LED's position, needle direction and on/off state, each raising a property change
 * notification only when the assigned value differs from the current one. The constructor starts
 * it off, on the left, with the needle pointing left.
 */
using System.Runtime.CompilerServices;
using SVCC.Utilities;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    public class VMxIOMCPLedViewModelSample : Observable
    {
        private VMxIOMCPLedPositionEnum _position;
        private VMxIOMCPLedHexagonPositionEnum _direction;
        private bool _state;

        public VMxIOMCPLedViewModelSample()
        {
            // _state is already false, so this assignment raises no notification.
            State = false;
            Position = VMxIOMCPLedPositionEnum.Left;
            Direction = VMxIOMCPLedHexagonPositionEnum.NeedleLeft;
        }

        #region Properties

        public VMxIOMCPLedPositionEnum Position
        {
            get => _position;
            set
            {
                if (_position != value)
                {
                    _position = value;
                    OnPropertyChanged();
                }
            }
        }

        public VMxIOMCPLedHexagonPositionEnum Direction
        {
            get => _direction;
            set
            {
                if (_direction != value)
                {
                    _direction = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool State
        {
            get => _state;
            set
            {
                if (_state != value)
                {
                    _state = value;
                    OnPropertyChanged();
                }
            }
        }

        #endregion Properties
    }
}
