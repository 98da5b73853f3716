/*
 * Base of the command types. It stores a read-only ear side that each derived class must supply
 * through this single protected constructor.
 */
using Foundation.Core.BusinessLayer.Configuration;


namespace Foundation.Core.BusinessLayer.HiCommands
{
    public abstract class HiCommandBase : IHiCommand
    {
        public EnumEarSide EarSide { get; }

        protected HiCommandBase(EnumEarSide earSide)
        {
            EarSide = earSide;
        }
    }
}
