/*
 * Parses "byte,bit" text into a VMxIOMCPAddress during type conversion, and hands any other shape
 * to the base TypeConverter.
 */
using System;
using System.CodeDom;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Many classes need to fit in one file.")]
    public class VMxIOMCPAddressConverter : TypeConverter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string[] stringAdd = value.ToString().Split(',');
            // Exactly two comma-separated parts are required, so "3,0" gives byte 3 and bit 0;
            // ushort.Parse throws on non-numeric or out-of-range parts such as "-1,0".
            if (stringAdd.Length == 2)
            {
                VMxIOMCPAddress add = new VMxIOMCPAddress()
                {
                    AddressByte = ushort.Parse(stringAdd[0]),
                    AddressBit = ushort.Parse(stringAdd[1])
                };

                return add;
            }

            // Text like "3" or "3,0,1" reaches the base converter, which cannot convert a string
            // and throws.
            return base.ConvertFrom(context, culture, value);
        }
    }
}
