namespace Foundation.Core.BusinessLayer.Commands
{
    /// <summary>
    /// These numbers differ from EnumSystemSoundsState for the same names (PowerOnOff is 21 here
    /// but 1 there), so convert by name, not by casting.
    /// </summary>
    public enum EnumSystemSoundsPlay //See EnumSystemSoundsState.HP_CHANGE
    {
        // See SystemSTP.cs IsBindingConfigure()
        HpChange = 0, //EnumSystemSoundsState.HP_CHANGE

        IzoomUpDownLimit = 11,  //old value = 1, IZOOM_UP_DOWN_LIMIT

        VcScChange = 6, //EnumSystemSoundsState.VC_SC_CHANGE
        VcScUpDownLimit = 8, //old value = 3, EnumSystemSoundsState.VC_SC_UP_DOWN_LIMIT
        VcScDefault = 10, //old value = 4, EnumSystemSoundsState.VC_SC_DEFAULT

        PowerOnOff = 21, //See EnumSystemSoundsState.POWER_ON_OFF

        LowBattery = 23 //See EnumSystemSoundsState.LOW_BATTERY
    }
}
