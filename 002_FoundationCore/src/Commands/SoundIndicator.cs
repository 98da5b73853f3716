namespace Foundation.Core.BusinessLayer.Commands
{
    /// <summary>
    /// Byte-sized, and Beep is 0, so the default is Beep.
    /// </summary>
    public enum SoundIndicator : byte //DinAck in HITerm
    {
        Beep, //Soundindicator_Beep
        NoBeep //SoundIndicator_NoBeep
    }
}
