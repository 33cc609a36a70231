using System;
using System.CodeDom;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    public class VMxIOMCPAddressListConverter : TypeConverter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Entries are split on ';' and each is parsed as "byte,bit". For example, "3,0;3,1"
            // gives two addresses in input order. Empty entries are skipped, so "" gives an empty
            // list and "3,0;" one address. A failing entry throws out of this method.
            string[] stringAdds = value.ToString().Split(';', StringSplitOptions.RemoveEmptyEntries);
            VMxIOMCPAddressConverter converter = new VMxIOMCPAddressConverter();
            VMxIOMCPAddressList addresslist = new VMxIOMCPAddressList();
            foreach (string stringAdd in stringAdds)
            {
                var add = converter.ConvertFrom(context, culture, stringAdd) as VMxIOMCPAddress;
                addresslist.Add(add);
            }
            return addresslist;
        }
    }
}
