/*
 * Immutable description of one service: its name, numeric id and contract version. Equality uses
 * the id and the version.
 */
namespace Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure
{
    using System;
    using System.Collections.Generic;

    public class FapiServiceDto
    {
        public Version Version { get; }
        public string Name { get; }
        public uint ServiceId { get; }
        /// <summary>
        /// Both shortcuts read Version directly, so a null Version makes them throw.
        /// </summary>
        public int MajorVersion => Version.Major;
        public int MinorVersion => Version.Minor;

        public FapiServiceDto(string name, int serviceId, Version version)
        {
            Name = name;
            ServiceId = (uint) serviceId;
            Version = version;
        }

        public override bool Equals(object obj)
        {
            return obj is FapiServiceDto && Equals((FapiServiceDto)obj);
        }

        /// <summary>
        /// Name is not part of equality. Version is compared with the == operator of
        /// System.Version, which compares the component values.
        /// </summary>
        private bool Equals(FapiServiceDto obj)
        {
            return ServiceId == obj.ServiceId
                   && Version == obj.Version;
        }

        public override string ToString()
        {
            return $@"Name: {Name}; Id: {ServiceId}; Version: {Version}";
        }

        /// <summary>
        /// The fields are folded into one value by repeated multiply-and-add. The unchecked block
        /// lets overflow wrap instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = 1929972054;
                hashCode = hashCode * -1521134295 + EqualityComparer<Version>.Default.GetHashCode(Version);
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name);
                hashCode = hashCode * -1521134295 + ServiceId.GetHashCode();
                hashCode = hashCode * -1521134295 + MajorVersion.GetHashCode();
                hashCode = hashCode * -1521134295 + MinorVersion.GetHashCode();
                return hashCode;
            }
        }
    }
}
