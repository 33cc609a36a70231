namespace Siemens.VirtualPlatform.Common.VMxIOMCPViewlet
{
    public partial class VMxIOMCPTwoLedViewModelSample
    {
        /// <summary>
        /// True while "Green" is the selected colour; setting it true selects "Green".
        /// </summary>
        public bool IsSelectedGreen
        {
            get => SelectedColor == "Green";
            set
            {
                if (value)
                {
                    SelectedColor = "Green";
                }
            }
        }
    }
}
