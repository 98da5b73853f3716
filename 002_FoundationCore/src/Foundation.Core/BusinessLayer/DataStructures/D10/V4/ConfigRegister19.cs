namespace Foundation.Core.BusinessLayer.DataStructures.D10.V4
{
    /// <summary>
    /// Configuration Register 19/20/21/22/23/24 - representing name of product - D10 V3
    /// </summary>
    public class ConfigRegister19 : D10.V2.ConfigRegister19
    {
        /// <summary>
        /// All register fields come from the D10.V2 class; this type adds none.
        /// </summary>
        public ConfigRegister19()
        {

        }
    }
}
