/*
 * Kinds of FAPI service entities; None is 0 and the rest count up implicitly, ClientInput 1
 * through CommandInput 6.
 */
namespace Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;
    using global::System.Threading.Tasks;

    public enum FapiEntityType
    {
        None = 0,
        ClientInput,
        ProductInput,
        ClientOutput,
        ClientStatusOutput,
        Command,
        CommandInput,
    }
}
