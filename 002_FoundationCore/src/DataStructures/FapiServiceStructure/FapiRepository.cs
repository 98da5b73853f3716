namespace Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Process-wide static list of the available services, with lookup of a service's contract
    /// version by id.
    /// </summary>
    public static class FapiRepository
    {
        public static IEnumerable<FapiServiceDto> AvailableFapiServices { get; set; }

        /// <summary>
        /// Single requires exactly one service with the id. It throws InvalidOperationException
        /// when none match or when more than one matches. A null AvailableFapiServices makes it
        /// throw ArgumentNullException.
        /// </summary>
        public static Version GetContractVersion(uint serviceId)
        {
            return AvailableFapiServices.Single(x => x.ServiceId == serviceId).Version;
        }
    }
}
