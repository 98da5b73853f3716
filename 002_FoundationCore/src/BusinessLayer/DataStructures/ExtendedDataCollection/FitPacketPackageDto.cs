/*
 * Holds the values for one fit package. FitPacketDto creates these with all properties at their
 * defaults and fills them in later.
 */
namespace Foundation.Core.BusinessLayer.DataStructures.ExtendedDataCollection
{
    public class FitPacketPackageDto
    {
		
        public uint Classes { get; set; }

        public uint Class1 { get; set; }

        public uint Class2 { get; set; }

        public uint Class3 { get; set; }

        public uint Class4 { get; set; }

        public uint Class5 { get; set; }

        public uint Class6 { get; set; }

        public uint Hp { get; set; }

        public uint Levels { get; set; }

        /// <summary>
        /// LevelMean and LevelMax are double, while the other values here are uint. A code path
        /// that copies values across from SnapshotDto, where both are uint, needs a conversion at
        /// these two.
        /// </summary>
        public double LevelMean { get; set; }

        public double LevelMax { get; set; }

        public uint MobilityClass { get; set; }

        public uint OwnVoice { get; set; }

        public uint WindActivity { get; set; }

        /// <summary>Gets or sets the step counter.</summary>
        /// <value>The step counter.</value>
        public uint StepCounter { get; set; }
    }
}
