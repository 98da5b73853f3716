/*
 * Six program slots; Program1 has the value 0, so each value is one less than the number in its
 * name.
 */
namespace Foundation.Core.BusinessLayer.DataStructures
{
    public enum EnumProgramId
    {
        Program1,
        Program2,
        Program3,
        Program4,
        Program5,
        Program6
    }
}
