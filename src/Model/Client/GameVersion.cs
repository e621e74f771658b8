/*
 * [Serializable] set of version strings, one per client component named by each property. The
 * values are kept as text, so comparing them compares strings, not numeric versions.
 */
using System;

namespace TalnoNor.Model.Client
{
    [Serializable]
    public class GameVersion
    {
        public string Client { get; set; }
        public string Sdcontent { get; set; }
        public string Hdcontent { get; set; }
        public string UdSound { get; set; }
        public string Tm { get; set; }
        public string Locale { get; set; }
        public string Wwlocale { get; set; }
        public string LocaleLang { get; set; }
        public string Launcher { get; set; }
        public string Evretia { get; set; }
    }
}
