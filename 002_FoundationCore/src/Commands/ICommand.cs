/*
 * Shared shape of a command: a byte id, an EnumCommandClassifier and the ear side it targets.
 */
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.Commands
{
    public interface ICommand {
        byte CommandId { get; set; }
        EnumCommandClassifier Classifier { get; set; }
        EnumEarSide HiSide { get; set; }
    }
}
