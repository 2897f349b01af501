/*
 * Pairs a timestamp with a whole-number value as a single data point.
 */
namespace JalveRix.Models
{
    public class GardenCbData
    {
        public DateTime Time { set; get; }
        public long Value { set; get; }
    }
}
