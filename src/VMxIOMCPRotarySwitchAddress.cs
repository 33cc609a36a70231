using System;
using System.Globalization;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// Facilitates the conversion of a <see cref="VMxIOMCPRotarySwitchAddress"/> instance from a string representation.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(VMxIOMCPRotarySwitchAdressConverter))]
    public class VMxIOMCPRotarySwitchAddress : IComparable
    {
        /// <summary>
        /// Gets or sets the address byte.
        /// </summary>
        /// <value>The address byte.</value>
        public ushort AddressByte { get; set; }

        /// <summary>
        /// Gets or sets the address mask.
        /// </summary>
        /// <value>The address mask.</value>
        public byte AddressMask { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="VMxIOMCPRotarySwitchAddress"/> class without any adress.
        /// </summary>
        public VMxIOMCPRotarySwitchAddress()
        {
            // The default is byte 0 with mask 0.
            AddressByte = 0;
            AddressMask = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VMxIOMCPRotarySwitchAddress"/> class.
        /// </summary>
        /// <param name="addressByte">The address byte.</param>
        /// <param name="addressMask">The address mask.</param>
        public VMxIOMCPRotarySwitchAddress(ushort addressByte, byte addressMask)
        {
            AddressByte = addressByte;
            AddressMask = addressMask;
        }
        /// <summary>
        /// Compares the specified object with this Address and returns an integer that
        /// indicates whether the value for this Address precedes, follows, or appears in the
        /// same position in the sort order as the specified value.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>A signed number indicating the relative values of this instance and value.
        /// Return Value:
        ///   Less than zero: This instance precedes value in the sort order.
        ///   Zero: This instance occurs in the same position in the sort order as value.
        ///   Greater than zero: This instance follows value in the sort order.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">obj cannot be null</exception>
        public int CompareTo(object obj)
        {
            // Any object that is not a VMxIOMCPRotarySwitchAddress, including null, raises
            // ArgumentNullException.
            VMxIOMCPRotarySwitchAddress compareWithValue = obj as VMxIOMCPRotarySwitchAddress;
            if (compareWithValue == null)
            {
                throw new ArgumentNullException("obj", "obj cannot be null");
            }

            // Ordering is by byte first and then by mask, so byte 1 mask 255 sorts before byte 2
            // mask 0.
            if (this.AddressByte < compareWithValue.AddressByte)
            {
                return -1;
            }

            if (this.AddressByte > compareWithValue.AddressByte)
            {
                return 1;
            }

            if (this.AddressByte == compareWithValue.AddressByte)
            {
                if (this.AddressMask < compareWithValue.AddressMask)
                {
                    return -1;
                }

                if (this.AddressMask > compareWithValue.AddressMask)
                {
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Determines whether the specified <see cref="object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns><c>true</c> if the specified object is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            VMxIOMCPRotarySwitchAddress compareWithValue = obj as VMxIOMCPRotarySwitchAddress;
            if (compareWithValue == null)
            {
                return false;
            }

            // Two addresses are equal exactly when both byte and mask match.
            return this.CompareTo(compareWithValue) == 0;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. </returns>
        public override int GetHashCode()
        {
            // Collisions are possible: byte 1 mask 3 and byte 3 mask 1 both hash to 2. Equal
            // addresses still hash the same.
            return this.AddressByte ^ this.AddressMask;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "Adress: Byte={0}, Mask={1}", this.AddressByte, this.AddressMask);
        }
    }
}
