namespace Foundation.Core.BusinessLayer.DataStructures.D10.V4
{
    /// <summary>
    /// Configuration Register 13 class - D10 V3
    /// </summary>
    public class ConfigRegister13 : D10.V2.ConfigRegister13
    {
        /// <summary>
        /// All register fields come from the D10.V2 class; this type adds none.
        /// </summary>
        public ConfigRegister13()
        {

        }
    }
}
