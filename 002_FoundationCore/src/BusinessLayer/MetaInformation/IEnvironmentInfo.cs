/*
 * Describes the environment by an operating system value and a version.
 */
namespace Foundation.Core.BusinessLayer.MetaInformation
{
    using System;

    public interface IEnvironmentInfo
    {
        Configuration.OperatingSystem OperationSystem { get; }

        Version Version { get; }
    }
}
