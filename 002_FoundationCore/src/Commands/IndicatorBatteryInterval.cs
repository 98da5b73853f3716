namespace Foundation.Core.BusinessLayer.Commands
{
    public enum IndicatorBatteryInterval
    {
        /// <summary>
        /// Values run 0 to 3 in declared order; add new entries only at the end.
        /// </summary>
        Min15Min1, //See Also SystemStateIndicator.15_MIN_1
        Min20Min3, //See Also SystemStateIndicator.20_MIN_3
        Min25Min5, //See Also SystemStateIndicator.25_MIN_5
        Min30Min7 //See Also SystemStateIndicator.30_MIN_7
    }
}
