using System;

namespace Obsalin.Entities
{
    /// <summary>A listing page to visit.</summary>
    public class LeadTarget
    {
        public string Url { get; set; }
        public string Name { get; set; }
    }

    /// <summary>One seller's details collected from a listing; Progres is 2 once stored.</summary>
    public class Lead
    {
        public string Url { get; set; }
        public string Name { get; set; }
        public string ExtId { get; set; }
        public string Phone { get; set; }
        public string Phone2 { get; set; }
        public string Address { get; set; }
        public string Postal { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string Website { get; set; }
        public string LocatedIn { get; set; }
        public string Search { get; set; }
        public string Category { get; set; }
        public int Progres { get; set; }
    }

    /// <summary>One line of the tool's log.</summary>
    public class Log
    {
        public DateTime Time { get; set; }
        public string Level { get; set; }
        public string Message { get; set; }
    }
}
