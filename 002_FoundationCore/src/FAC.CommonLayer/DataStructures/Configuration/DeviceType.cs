namespace Foundation.Core.BusinessLayer.DataStructures.Configuration
{
    /// <summary>
    /// Defines device types
    /// </summary>
    public enum DeviceType
    {
        /// <summary>
        /// For the hearing instruments that needs custom modules like RHA, PC, ...
        /// </summary>
        Custom = 0,

        /// <summary>
        /// Receiver-In-Canal hearing instruments
        /// </summary>
        Ric = 1,

        /// <summary>
        /// Behind-The-Ear hearing instruments
        /// </summary>
        Bte,

        /// <summary>
        /// Non-Exchangeable Receiver-In-Canal hearing instruments
        /// </summary>
        NonExchangeableRic,

        /// <summary>
        /// HearingSystem Device for un-defined devices
        /// </summary>
        Unknown = 255,
    }
}
