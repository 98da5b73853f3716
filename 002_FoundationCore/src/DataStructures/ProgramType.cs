/*
 * Program kinds: Real is 0 and the default, and Generic is 1.
 */
namespace Foundation.Core.BusinessLayer.DataStructures
{
    public enum ProgramType
    {
        Real,
        Generic
    };
}
