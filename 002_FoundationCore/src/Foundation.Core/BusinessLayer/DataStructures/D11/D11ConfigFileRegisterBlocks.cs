using System;
using DorvinixBlockParserLibrary;
// ReSharper disable once CheckNamespace

namespace Foundation.Core.BusinessLayer.DataStructures.D11
{
    /// <summary>
    /// Configuration Register 2 class - included in D11 V1, added support for tinnitus RAS at TCLH.
    /// </summary>
    public class ConfigRegister2 : D10.V2.ConfigRegister2
    {
        /// <summary>
        /// Create instance of D11 Configuration Register 2 class
        /// </summary>
        public ConfigRegister2()
        {
            // Both flags are created in the constructor, so ToString can read their Value without
            // a null check.
            Eq = new BlockBool(0, 1);
            Tclh = new BlockBool(1, 1);
        }

        /// <summary>
        /// Gets or sets a value indicating whether EQ.
        /// </summary>
        /// <value>
        /// <c>true</c> if EQ; otherwise, <c>false</c>.
        /// </value>
        public BlockBool Eq { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether TCLH - Indicate if device is hardware TCLH controlled.
        /// </summary>
        /// <value>
        /// <c>true</c> if tclh; otherwise, <c>false</c>.
        /// </value>
        public BlockBool Tclh { set; get; }

        /// <summary>
        /// Method used to provide string representation of object
        /// </summary>
        /// <returns>String representation</returns>
        public override string ToString()
        {
            string retVal = "Configuration Register 2\n";
            // Lines are joined with "\n" rather than Environment.NewLine, so the text is the same
            // on every platform. NumReg is printed through its Value, while VerMaj and VerMin rely
            // on their own ToString.
            string body = $"Tclh = {Tclh.Value}" +
                $"\nEq = {Eq.Value}" +
                $"\nNumReg = {NumReg.Value} " +
                $"\nVerMaj = {VerMaj} " +
                $"\nVerMin = {VerMin}";
            return retVal + body;
        }

    }


}
