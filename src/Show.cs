/*
 * A Movie that also carries a season and an episode number, both kept as decimals.
 */
namespace Show_Tracker
{
    public class Show : Movie
    {
        public decimal season { get; set; }
        public decimal episode { get; set; }
    }
}
