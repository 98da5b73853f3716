/*
 * Bundles four component versions and a platform, and prints and compares only the versions.
 * Equality goes through VersionChecker.CompareVersions, which pads a missing build or revision to
 * 0, so 1.2 equals 1.2.0.0. Platform plays no part in ToString or Equals.
 */
using System;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;

namespace Foundation.Core.BusinessLayer.Utilities.FirmwareVersion
{
    public sealed class VersionInfo : IEquatable<VersionInfo>
    {
        public Version HiFwVersion { get; set; }
        public Version RfFwVersion { get; set; }
        public Version GattConfigVersion { get; set; }
        public Version RuleSetVersion { get; set; }
        public Platform Platform { get; set; }

        public VersionInfo(Version hiFwVersion, Version rfFwVersion, Version gattConfigVersion, Version ruleSetVersion, Platform platform)
        {
            HiFwVersion = hiFwVersion;
            RfFwVersion = rfFwVersion;
            GattConfigVersion = gattConfigVersion;
            RuleSetVersion = ruleSetVersion;
            Platform = platform;
        }

        public override string ToString()
        {
            return $"HI Firmware = {HiFwVersion}; RF Firmware = {RfFwVersion}; Gatt Config = {GattConfigVersion}; Rule Set = {RuleSetVersion}";
        }

        /// <summary>
        /// Throws ArgumentNullException if any of the four versions is null on either side, and a
        /// null versionInfo fails at its first member access. The &amp;&amp; chain stops at the
        /// first mismatch.
        /// </summary>
        public bool Equals(VersionInfo versionInfo)
        {
            return
                VersionChecker.CompareVersions(HiFwVersion, versionInfo.HiFwVersion) == VersionChecker.CompareResult.IsTheSame &&
                VersionChecker.CompareVersions(RfFwVersion, versionInfo.RfFwVersion) == VersionChecker.CompareResult.IsTheSame &&
                VersionChecker.CompareVersions(GattConfigVersion, versionInfo.GattConfigVersion) == VersionChecker.CompareResult.IsTheSame &&
                VersionChecker.CompareVersions(RuleSetVersion, versionInfo.RuleSetVersion) == VersionChecker.CompareResult.IsTheSame;
        }
    }
}
