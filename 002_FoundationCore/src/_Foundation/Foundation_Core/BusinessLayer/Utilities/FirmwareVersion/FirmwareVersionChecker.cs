using System;

// ReSharper disable once CheckNamespace
namespace Foundation.Core.BusinessLayer.Utilities.FirmwareVersion
{
    internal class VersionChecker
    {
        public enum CompareResult
        {
            IsHigher,
            IsLower,
            IsTheSame
        }

        /// <summary>
        /// Compares versionToCheck against benchmarkVersion.
        /// </summary>
        public static CompareResult CompareVersions(Version benchmarkVersion, Version versionToCheck)
        {
            // Both arguments are required; a null on either side throws before anything is
            // compared.
            if (benchmarkVersion == null)
            {
                throw new ArgumentNullException(nameof(benchmarkVersion), "Benchmark version is null");
            }

            if (versionToCheck == null)
            {
                throw new ArgumentNullException(nameof(versionToCheck), "Version to check version is null");
            }

            // When parsing a version that is of format Major.Minor the revision be set to -1
            // This will cause the compare to evalulate incorrectly.
            benchmarkVersion = UpdateBuildAndRevision(benchmarkVersion);
            // Example: 6.2 becomes 6.2.0.0. Without this, Version.CompareTo would rank 6.2 below
            // 6.2.0.0.
            versionToCheck = UpdateBuildAndRevision(versionToCheck);

            var compareTo = benchmarkVersion.CompareTo(versionToCheck);

            // Positive means the benchmark is larger. The result therefore describes
            // versionToCheck relative to the benchmark: benchmark 6.2 and check 6.3 gives
            // IsHigher.
            if (compareTo > 0)
            {
                return CompareResult.IsLower;
            }

            if (compareTo < 0)
            {
                return CompareResult.IsHigher;
            }

            return CompareResult.IsTheSame;
        }

        /// <summary>
        /// If a version is parsed from a string the defaults are -1 for build and revision.
        /// This will modify them to be 0.
        /// </summary>
        private static Version UpdateBuildAndRevision(Version version)
        {
            // The first step already sets Revision to 0, so the second step then does nothing.
            // Example: 6.2.3 becomes 6.2.3.0.
            if (version.Build == -1)
            {
                version = new Version(version.Major, version.Minor, 0, 0);
            }

            if (version.Revision == -1)
            {
                version = new Version(version.Major, version.Minor, version.Build, 0);
            }

            return version;
        }

        /// <returns>The lower of the two given versions. In case of equality, version1 is returned.</returns>
        public static Version GetLowerVersion(Version version1, Version version2)
        {
            return version1.CompareTo(version2) > 0 ? version2 : version1;
        }

        /// <returns>The higher of the two given versions. In case of equality, version2 is returned.</returns>
        public static Version GetHigherVersion(Version version1, Version version2)
        {
            return version1.CompareTo(version2) <= 0 ? version2 : version1;
        }
    }
}
