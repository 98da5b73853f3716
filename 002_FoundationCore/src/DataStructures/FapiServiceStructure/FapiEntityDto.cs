/*
 * Describes one input or entity: its id, bit width, vector length and type. IsScalar is derived
 * from the vector length. Only IsProgramDependent can be changed after construction.
 */
namespace Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure
{
    public class FapiEntityDto
    {
        public string Name { get; }
        public uint Id { get; }
        public ushort NumberOfBits { get; }

        /// <summary>
        /// A vector length of zero or less counts as scalar. For example, 0 gives true and 8 gives
        /// false.
        /// </summary>
        public bool IsScalar => (NumberOfVectorElements <= 0);

        public bool IsProgramDependent { get; set; }

        public int NumberOfVectorElements { get; }

        public FapiEntityType EntityType { get; }

        public FapiEntityDto(string name, int inputId, ushort numberOfBits, int numberOfVectorElements, FapiEntityType entityType, bool isProgramDependent)
        {
            Name = name;
            // The int id is stored as uint, so a negative id wraps around.
            Id = (uint) inputId;
            NumberOfBits = numberOfBits;
            NumberOfVectorElements = numberOfVectorElements;
            EntityType = entityType;
            IsProgramDependent = isProgramDependent;
        }

        public override string ToString()
        {
            return $@"Name: {Name}, Id: {Id}, NumberOfBits: {NumberOfBits}, IsScalar: {IsScalar}, IsProgramDependent: {IsProgramDependent}, NumberOfVectorElements: {NumberOfVectorElements}, EntityType: {EntityType.ToString()}";
        }
    }
}
