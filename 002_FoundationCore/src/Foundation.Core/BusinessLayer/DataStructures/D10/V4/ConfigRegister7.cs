namespace Foundation.Core.BusinessLayer.DataStructures.D10.V4
{
    /// <summary>
    /// Configuration Register 7/8/9/10/11/12 class - added support for WPI
    /// </summary>
    public class ConfigRegister7 : D10.V2.ConfigRegister7
    {
        /// <summary>
        /// All register fields come from the D10.V2 class; this type adds none.
        /// </summary>
        public ConfigRegister7()
        {
        }
    }
}
