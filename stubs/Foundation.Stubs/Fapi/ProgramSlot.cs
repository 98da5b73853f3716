// Stand-in for ProgramSlot of the SHS FAPI framework contracts (an outside assembly, not served): the program slot a FAPI value belongs to.
namespace SHS.SAT.Fitting.DeviceAccess.FapiFramework.Contracts
{
    public enum ProgramSlot
    {
        NotSet = -1,
        P0,
        P1,
        P2,
        P3,
        P4,
        P5
    }
}
