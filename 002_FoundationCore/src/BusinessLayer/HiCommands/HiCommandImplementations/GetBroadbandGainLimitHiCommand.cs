/*
 * Carries just the two hearing aids; no extra data is stored.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
  public class GetBroadbandGainLimitHiCommand : HiCommandBase
  {
    public GetBroadbandGainLimitHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
    {
    }
  }
}
