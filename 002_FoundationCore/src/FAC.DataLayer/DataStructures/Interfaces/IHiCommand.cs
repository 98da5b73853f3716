/*
 * A command's targets, one IBasicHearingAid for each side, left and right.
 */
namespace Foundation.Core.BusinessLayer.HiCommands
{
    using global::Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

    public interface IHiCommand
    {
        IBasicHearingAid Left { get; }

        IBasicHearingAid Right { get; }
    }
}
