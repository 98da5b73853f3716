// ReSharper disable once CheckNamespace
namespace Foundation.Core.BusinessLayer.Bootstrapper
{
    using System;
    using global::Foundation.Core.BusinessLayer.Configuration;
    using global::Foundation.Core.Models;

    /// <summary>
    /// Used to hold the necessary variables for the foundation bootstrapping
    /// and for providing even more relevant stuff.
    /// Contains copied and enhanced stuff from the old FoundationConfiguration
    /// </summary>
    public class FoundationBootstrapperConfiguration
    {
        /// <summary>
        /// The error flag is false, so code that uses these members still compiles and only gets a
        /// warning; the members stay settable.
        /// </summary>
        [Obsolete("Use EnvironmentProvider.EnvironmentInfo.OperatingSystem - this implementation will be removed by 2020/09", false)]
        public Configuration.OperatingSystem OperatingSystem { get; set; }

        [Obsolete("Move to RTA if required as not used in Foundation. - this implementation will be removed by 2020/09", false)]
        public Brand Brand { get; set; }

        [Obsolete("Move to RTA if required as not used in Foundation. - this implementation will be removed by 2020/09", false)]
        public bool IsAlphaBuild { get; set; }

        [Obsolete("Move to RTA if required as not used in Foundation. - this implementation will be removed by 2020/09", false)]
        public string LogFilePath { get; set; }

        [Obsolete("Move to RTA if required as not used in Foundation. - this implementation will be removed by 2020/09", false)]
        public string DbPath { get; set; }

        [Obsolete("Move to RTA if required as not used in Foundation. - this implementation will be removed by 2020/09", false)]
        public string DbPassword { get; set; }

        /// <summary>
        /// Foundation can't handle long living references, thus all kind of references (expect RuntimeType) are forbidden
        /// </summary>
        public object ApplicationContext { get; set; }

        /// <summary>
        /// Foundation can't handle long living references, thus all kind of references (expect RuntimeType) are forbidden
        /// </summary>
        public object ActivityContext { get; set; }

        /// <summary>
        /// Stored as given; nothing in this class checks or interprets the value.
        /// </summary>
        public int AppIcon { get; set; }

        /// <summary>
        /// For enabling debug items for RiskIndicationLevel in the UI while having the possibility to remove this code from RTA/FFA/FT easily
        /// </summary>
        public bool ShouldShowRiskRelevantDebugItems { get; set; }
    }
}
