/*
 * An immutable holder for a battery percentage, stored without any range check.
 */
namespace Foundation.Core.Models
{
    public class BatteryLevel
    {
        public int Percentage { get; }

        public BatteryLevel(int percentage)
        {
            Percentage = percentage;
        }
    }
}
