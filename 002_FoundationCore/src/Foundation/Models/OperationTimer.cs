/*
 * Holds an integer timer value, which only code inside the assembly can change after construction.
 */
namespace Foundation.Core.Models
{
    public class OperationTimer
    {
        public int Timer { get; internal set; }

        public OperationTimer(int timer)
        {
            Timer = timer;
        }
    }
}
