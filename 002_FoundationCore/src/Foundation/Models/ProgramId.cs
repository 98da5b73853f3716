namespace Foundation.Core.Models
{
    /// <summary>
    /// The slot of a hearing program in the hearing aid (P0 is the first program).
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
