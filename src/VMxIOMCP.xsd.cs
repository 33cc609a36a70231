namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.siemens.com/VMxMCPData.xsd")]
    public enum MCPTypeEnum {
        
        /// <remarks/>
        Milling,
        
        /// <remarks/>
        Turning,
        
        /// <remarks/>
        MPP483,
    }
}
