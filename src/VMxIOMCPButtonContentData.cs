using System.Windows.Media;

namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    /// <summary>
    /// Content for one button. ContentType says which payload is valid: TextContent for Text,
    /// ImageContentBin for Image.
    /// </summary>
    public class VMxIOMCPButtonContentData
    {
        #region M-ds

        /// <summary>
        /// content data depend on
        /// determines which member is valid
        /// </summary>
        public VMxIOMCPContentTypesEnum ContentType { get; set; }

        public byte[] ImageContentBin { get; set; }

        public string TextContent { get; set; }

        /// <summary>
        /// if  0, is ignored (not set)
        /// </summary>
        public double TextFontSize { get; set; }

        /// <summary>
        /// null -> ignored (not set)
        /// </summary>
        public Brush TextColor { get; set; }

        #endregion
    }
}
