namespace QuataVo.Properties
{
    /// <summary>
    /// Strongly-typed access to the resources in Resources.resx.
    /// </summary>
    internal class Resources
    {
        static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("QuataVo.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Icon QuataVoIco
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("QuataVoIco"); }
        }
    }
}
