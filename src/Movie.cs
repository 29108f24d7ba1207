/*
 * Adds director and release-date text to the fields of a search result.
 */
namespace Show_Tracker
{
    public class Movie : Search
    {
        public string Director { get; set; }
        public string Released { get; set; }
    }
}
