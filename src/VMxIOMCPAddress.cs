using System;
using System.Globalization;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// Facilitates the conversion of a <see cref="VMxIOMCPAddress"/> instance from a string representation.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(VMxIOMCPAddressConverter))]
    public class VMxIOMCPAddress : IComparable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VMxIOMCPAddress"/> class.
        /// </summary>
        public VMxIOMCPAddress()
        {
            // The default address is byte 0, bit 0, which compares equal to any other
            // default-constructed address.
            AddressByte = 0;
            AddressBit = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VMxIOMCPAddress"/> class.
        /// </summary>
        /// <param name="adressByte">The adress byte.</param>
        /// <param name="adressBit">The adress bit.</param>
        public VMxIOMCPAddress(ushort adressByte, ushort adressBit)
        {
            AddressByte = adressByte;
            AddressBit = adressBit;
        }

        /// <summary>
        /// Gets or sets the address byte.
        /// </summary>
        /// <value>The address byte.</value>
        public ushort AddressByte { get; set; }

        /// <summary>
        /// Gets or sets the address bit.
        /// </summary>
        /// <value>The address bit.</value>
        public ushort AddressBit { get; set; }

        /// <summary>
        /// Compares the specified object with this Address and returns an integer that
        /// indicates whether the value for this Address precedes, follows, or
        /// appears in the same position in the sort order as the specified value.
        /// </summary>
        /// <param name="obj">An object to compare.</param>
        /// <returns>A signed number indicating the relative values of this instance and value.
        /// Return Value:
        ///   Less than zero: This instance precedes value in the sort order.
        ///   Zero: This instance occurs in the same position in the sort order as value.
        ///   Greater than zero: This instance follows value in the sort order.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">obj cannot be null</exception>
        public int CompareTo(object obj)
        {
            // Any object that is not a VMxIOMCPAddress, not only null, ends up in the
            // ArgumentNullException below.
            VMxIOMCPAddress compareWithValue = obj as VMxIOMCPAddress;
            if (compareWithValue == null)
            {
                throw new ArgumentNullException("obj", "obj cannot be null");
            }

            // Ordering is by byte first and then by bit, so byte 2 bit 7 sorts before byte 3 bit
            // 0.
            if (this.AddressByte < compareWithValue.AddressByte)
            {
                return -1;
            }

            if (this.AddressByte > compareWithValue.AddressByte)
            {
                return 1;
            }

            // This check always holds after the two returns above; only the bit comparison decides
            // the result here.
            if (this.AddressByte == compareWithValue.AddressByte)
            {
                if (this.AddressBit < compareWithValue.AddressBit)
                {
                    return -1;
                }

                if (this.AddressBit > compareWithValue.AddressBit)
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
            VMxIOMCPAddress compareWithValue = obj as VMxIOMCPAddress;
            if (compareWithValue == null)
            {
                return false;
            }

            // Equality reuses the ordering, so two addresses are equal exactly when both byte and
            // bit match.
            return this.CompareTo(compareWithValue) == 0;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. </returns>
        public override int GetHashCode()
        {
            // Equal addresses give equal hashes, but different addresses can collide: byte 1 bit 2
            // and byte 2 bit 1 both hash to 3.
            return this.AddressByte ^ this.AddressBit;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "Adress: Byte={0}, Bit={1}", this.AddressByte, this.AddressBit);
        }
    }
}
