/*
 * Hearing aid side: Unknown is -1, Left 0, Right 1.
 */
namespace Foundation.Core.BusinessLayer.DataStructures.Configuration
{
    public enum Side { Unknown = -1, Left, Right }
}
