namespace Foundation.Core.BusinessLayer.Commands
{
    public enum BabyBoomerEnable
    {
        Off,
        Boost,
        Relax
    }
}
