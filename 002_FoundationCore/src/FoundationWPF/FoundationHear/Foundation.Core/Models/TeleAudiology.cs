/*
 * Wraps the Bands given at construction; only internal code may replace them.
 */
namespace Foundation.Core.Models
{
    public class TeleAudiology
    {
        public Bands Bands { get; internal set; }

        public TeleAudiology(Bands bands)
        {
            Bands = bands;
        }
    }
}
