/*
 * Parses "byte,mask" text into a VMxIOMCPRotarySwitchAddress and hands any other shape to the base
 * TypeConverter.
 */
using System;
using System.CodeDom;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Many classes need to fit in one file.")]
    internal class VMxIOMCPRotarySwitchAdressConverter : TypeConverter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string[] stringAdd = value.ToString().Split(',');
            // The byte part is read as decimal and the mask as hexadecimal, so "4,0F" gives byte 4
            // and mask 15; Convert throws on bad digits or on a value too large, such as mask
            // "100".
            if (stringAdd.Length == 2)
            {
                VMxIOMCPRotarySwitchAddress add = new VMxIOMCPRotarySwitchAddress()
                {
                    AddressByte = Convert.ToUInt16(stringAdd[0]),
                    AddressMask = Convert.ToByte(stringAdd[1], 16),
                };

                return add;
            }

            // Text without exactly one comma, like "4", reaches the base converter.
            return base.ConvertFrom(context, culture, value);
        }
    }
}
