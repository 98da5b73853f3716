/*
 * Read-only view of one hearing aid: its Configuration, Side, ArcAddress and Guid, as implemented
 * by BasicHearingAid.
 */
namespace Foundation.Core.BusinessLayer.DataStructures.HearingSystem
{
    using System;
    using global::Foundation.Core.BusinessLayer.DataStructures.Configuration;

    public interface IBasicHearingAid
    {
        Configuration Configuration { get; }

        Side Side { get; }

        byte ArcAddress { get; }

        Guid Guid { get;  }
    }
}
