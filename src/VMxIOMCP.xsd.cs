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

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.siemens.com/VMxMCPData.xsd")]
    [XmlRootAttribute("siemensSinumerikOne", Namespace="http://www.siemens.com/VMxMCPData.xsd", IsNullable=false)]
    public partial class siemensSinumerikOneType {
        
        private CustomerMCPType customerMCPField;
        
        /// <remarks/>
        public CustomerMCPType CustomerMCP {
            get {
                return this.customerMCPField;
            }
            set {
                this.customerMCPField = value;
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.siemens.com/VMxMCPData.xsd")]
    public partial class CustomerMCPType {
        
        private MCPTypeEnum mCPTypeField;
        
        private ButtonType[] buttonsField;
        
        /// <remarks/>
        public MCPTypeEnum MCPType {
            get {
                return this.mCPTypeField;
            }
            set {
                this.mCPTypeField = value;
            }
        }
        
        /// <remarks/>
        [XmlArrayItemAttribute("Button", IsNullable=false)]
        public ButtonType[] Buttons {
            get {
                return this.buttonsField;
            }
            set {
                this.buttonsField = value;
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.siemens.com/VMxMCPData.xsd")]
    public partial class ButtonType {
        
        private string identityField;
        
        private ContentTypeEnum contentTypeField;
        
        private object itemField;
        
        /// <remarks/>
        public string Identity {
            get {
                return this.identityField;
            }
            set {
                this.identityField = value;
            }
        }
        
        /// <remarks/>
        public ContentTypeEnum ContentType {
            get {
                return this.contentTypeField;
            }
            set {
                this.contentTypeField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute("Image", typeof(byte[]), DataType="base64Binary")]
        [XmlElementAttribute("Text", typeof(string))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.siemens.com/VMxMCPData.xsd")]
    public enum ContentTypeEnum {
        
        /// <remarks/>
        Text,
        
        /// <remarks/>
        Image,
    }
}
