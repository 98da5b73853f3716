namespace Foundation.Core.BusinessLayer.Configuration
{
    /// <summary>
    /// The explicit values keep each numeric code fixed when members are reordered or added.
    /// </summary>
    public enum EnumAcousticSetupType
    {
        NoQr = 0,     // No QuickRetune  
        AdvanceQr = 1,    // QuickRetune Advance  
    }
}
