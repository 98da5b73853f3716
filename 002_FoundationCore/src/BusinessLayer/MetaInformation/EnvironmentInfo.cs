/*
 * Plain holder for the operating system and version the app runs on.
 */
namespace Foundation.Core.BusinessLayer.MetaInformation
{
    using System;

    public class EnvironmentInfo : IEnvironmentInfo
    {
        public Configuration.OperatingSystem OperationSystem { get; set; }
        public Version Version { get; set; }
    }
}
