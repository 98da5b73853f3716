namespace Foundation.Core.BusinessLayer.DataStructures.ExtendedDataCollection
{
    using System.Collections.Generic;

    public class FitPacketDto
    {
        public IEnumerable<FitPacketPackageDto> FitPackages { get; set; }
        public uint PackageNumber { get; set; }

        /// <summary>
        /// Minute that is related to the latest fit index that exists in FitPackage (value name LatestNonEmptyFit)
        /// </summary>
        public uint DataLoggingLatestFitMinute { get; set; }

        public FitPacketDto()
        {
            var fitPackages = new List<FitPacketPackageDto>();

            // Always starts with 15 packages. Each is a separate instance, so filling one leaves
            // the others at zero.
            for (var i = 0; i < 15; i++)
            {
                var fitPackageDto = new FitPacketPackageDto();
                fitPackages.Add(fitPackageDto);
            }

            FitPackages = fitPackages;
        }
    }
}
