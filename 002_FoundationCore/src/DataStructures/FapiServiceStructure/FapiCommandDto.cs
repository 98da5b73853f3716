/*
 * Identifies a command by numeric id and name, with both fixed after construction.
 */
namespace Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure
{
    public class FapiCommandDto
    {
        public uint CommandId { get; private set; }
        public string Name { get; private set; }

        public FapiCommandDto(int commandId, string name)
        {
            // A negative int wraps to a large uint. For example, -1 becomes 4294967295.
            CommandId = (uint) commandId;
            Name = name;
        }
    }
}
