// Stand-in for the maker's result type (Siemens.VirtualCommisioning.Utilities.VCResult).
using Siemens.VirtualPlatform.Middleware.Interfaces;

namespace Siemens.VirtualCommisioning.Utilities
{
    public class VCResult<T> : IVCResult<T>
    {
        /// <summary>
        /// A failed result without a value.
        /// </summary>
        public VCResult()
        {
        }

        public VCResult(T value, bool succeeded)
        {
            Value = value;
            Succeeded = succeeded;
        }

        public bool Succeeded { get; }

        public T Value { get; }
    }
}
