namespace Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure
{
    using System.Collections.Generic;
    using System.Linq;
    using SHS.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

    /// <summary>
    /// Pairs a service and an input with a value read for a program slot. ToString turns these into
    /// a tab-separated line for inspection.
    /// </summary>
    public class FapiMigrationDto
    {
        public FapiServiceDto Service { get; set; }
        public FapiEntityDto Input { get; set; }
        public uint[] Value { get; set; }
        /// <summary>
        /// ResponseSize and Answer start at -1 and Program starts at NotSet, which marks these
        /// fields as not yet filled.
        /// </summary>
        public int ResponseSize { get; set; } = -1;
        public ProgramSlot Program { get; set; } = ProgramSlot.NotSet;
        public int Answer { get; set; } = -1;

        /// <summary>
        /// Service and Input are dereferenced without checks, so both must be set before this is
        /// called. Value may be null.
        /// </summary>
        public override string ToString()
        {
            return $"Id = [{Service.ServiceId}|{Input.Id}]; \t\t" +
                   $"Input Name = {Input.Name}; \t\t" +
                   $"Service Version = {Service.Version}; \t\t" +
                   $"{Input.EntityType.ToString()}; \t\t" +
                   $"IsProgramDependent = {Input.IsProgramDependent}; \t\t" +
                   $"Program = {Program.ToString()}; \t\t" +
                   $"IsScalar = {Input.IsScalar}; \t\t" +
                   $"#Vectors = {Input.NumberOfVectorElements}; \t\t" +
                   $"Value = {PrintValue(Value)}; \t\t";
        }

        /// <summary>
        /// A null vector gives an empty string. Every element is followed by a comma and a space,
        /// so {1, 2} gives "1, 2, ".
        /// </summary>
        private static string PrintValue(IEnumerable<uint> vector)
        {
            return vector?.Aggregate(string.Empty, (current, element) => current + $@"{element}, ") ?? "";
        }
    }
}
