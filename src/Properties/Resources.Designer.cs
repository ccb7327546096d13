namespace PSoC1_USB_Bootloader_Host.Properties
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("PSoC1_USB_Bootloader_Host.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap Icon
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Icon")));
            }
        }
    }
}
