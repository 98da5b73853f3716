/*
 * Holds a settable IEnvironmentInfo, so the description can be replaced.
 */
namespace Foundation.Core.BusinessLayer.MetaInformation
{
    public interface IEnvironmentInfoProvider
    {
        IEnvironmentInfo EnvironmentInformation { get; set; }
    }
}
