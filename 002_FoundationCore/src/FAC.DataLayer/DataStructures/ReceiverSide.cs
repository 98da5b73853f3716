namespace Foundation.Core.BusinessLayer.DataStructures
{
    /// <summary>
    /// Receiver Location. 
    /// HINT: Do not rename or remove any of the existing enum types.Add only. Reason: Backward compatibility. This way both Studio and Fitapp can use the same Foundation code.
    /// </summary>
    public enum ReceiverSide
    {
        Left,
        Right,
        /// <summary>
        /// All = 2 follows Left = 0 and Right = 1.
        /// </summary>
        All,
    }
}
