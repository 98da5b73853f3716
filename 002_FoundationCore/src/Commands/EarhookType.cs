/*
 * Earhook and receiver fittings; None is 0, Undefined is 1, and the named fittings follow from 2
 * up to ITEDome at 12.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum EarhookType
    {
        None = 0,
        Undefined,
        StandardEarhookWithDamper,
        StandardEarhookWithoutDamper,
        LifeTube,
        ERUDome,
        ERUClickmold,
        ERUCustom,
        ITEStandardReceiver,
        SmallEarhookWithDamper,
        SmallEarhookWithoutDamper,
        FlexibleEarhookWithDamper,
        ITEDome
    }
}
