/*
 * Derives from PropertyStore without declaring any settings of its own.
 */
namespace Foundation.Core
{
    public class AudioProfileSettings : PropertyStore
    {
    }
}
