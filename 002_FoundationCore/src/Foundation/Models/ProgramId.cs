namespace Foundation.Core.Models
{
    /// <summary>
    /// The hearing program slots of a hearing aid (a standard device has P0 to P3; fittings may add more).
    /// </summary>
    public enum ProgramId
    {
        P0,
        P1,
        P2,
        P3,
        P4,
        P5,
        P6
    }
}
