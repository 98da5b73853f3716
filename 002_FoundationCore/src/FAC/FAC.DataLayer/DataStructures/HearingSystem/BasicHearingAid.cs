/*
 * Plain IBasicHearingAid whose values come from its constructor; the setters are protected, so
 * afterwards only this class and derived types can change them.
 */
namespace Foundation.Core.BusinessLayer.DataStructures.HearingSystem
{
    using System;
    using global::Foundation.Core.BusinessLayer.DataStructures.Configuration;

    public class BasicHearingAid : IBasicHearingAid
    {
        public Configuration Configuration { get; protected set; }

        public Side Side { get; protected set; } = Side.Unknown;

        public byte ArcAddress { get; protected set; }

        public Guid Guid { get; protected set; }

        /// <summary>
        /// Leaves Configuration null, ArcAddress 0 and Side at Unknown, for derived types or code
        /// in the same assembly.
        /// </summary>
        protected internal BasicHearingAid()
        {
        }

        /// <summary>
        /// Omitted optional arguments give ArcAddress 0 and Guid.Empty.
        /// </summary>
        public BasicHearingAid(
            Configuration configuration,
            Side side,
            byte arcAddress = 0,
            Guid guid = default(Guid))
        {
            this.Configuration = configuration;
            this.Side = side;
            this.ArcAddress = arcAddress;
            this.Guid = guid;
        }

        public override string ToString()
        {
            // A right aid at address 3 prints as [Basic|HA|Right|3].
            return $"[Basic|HA|{this.Side}|{this.ArcAddress}]";
        }
    }
}
