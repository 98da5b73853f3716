namespace Foundation.Core.BusinessLayer.Commands
{
    /// <summary>
    /// Sequential from 0 to 6. Only HpChange has the same number in EnumSystemSoundsPlay.
    /// </summary>
    public enum EnumSystemSoundsState
    {
        HpChange = 0, //See EnumSystemSoundsPlay.HP_CHANGE
        PowerOnOff, //See EnumSystemSoundsPlay.POWER_ON_OFF
        IzoomUpDownLimit, //See EnumSystemSoundsPlay.IZOOM_UP_DOWN_LIMIT,
        VcScChange, //See EnumSystemSoundsPlay.VC_SC_CHANGE
        VcScUpDownLimit, //See EnumSystemSoundsPlay.VC_SC_UP_DOWN_LIMIT
        VcScDefault, //See EnumSystemSoundsPlay.VC_SC_DEFAULT
        LowBattery // See EnumSystemSoundsPlay.LOW_BATTERY
    }
}
