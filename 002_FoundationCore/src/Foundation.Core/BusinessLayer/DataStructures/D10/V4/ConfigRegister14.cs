namespace Foundation.Core.BusinessLayer.DataStructures.D10.V4
{
    /// <summary>
    /// Configuration Register 14/15/16/17/18 class - D10 V3
    /// </summary>
    public class ConfigRegister14 : D10.V2.ConfigRegister14
    {
        /// <summary>
        /// All register fields come from the D10.V2 class; this type adds none.
        /// </summary>
        public ConfigRegister14()
        {

        }
    }
}
