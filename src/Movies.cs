/*
 * These are the shapes that OMDb search JSON is deserialized into: each result becomes a Search
 * entry, wrapped together with the total count and the response flag.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Show_Tracker
{
    public class Search
    {
        public string Title { get; set; }
        public string Year { get; set; }
        public string imdbID { get; set; }
        public string Type { get; set; }
        public string Poster { get; set; }
    }

    public class Movies
    {
        public List<Search> Search { get; set; }
        public string totalResults { get; set; }
        public string Response { get; set; }
    }
}
