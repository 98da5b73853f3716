/*
 * Numbers CBFS classes from None (0) to Car (5); the explicit values keep each class's number
 * fixed even if members are reordered.
 */
namespace Foundation.Core.BusinessLayer
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// CBFS Classes
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1602:EnumerationItemsMustBeDocumented", Justification = "Documented")]
    public enum CbfsClass
    {
        None = 0,
        Automatic = 1,
        Relax = 2,
        Challenging = 3,
        Music = 4,
        Car = 5,
    }
}
