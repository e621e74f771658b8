/*
 * [Serializable] version strings for a Steam install, shaped like GameVersion but with fewer
 * components plus a Steam field.
 */
using System;

namespace TalnoNor.Model.Client
{
    [Serializable]
    public class SteamVersion
    {
        public string Client { get; set; }
        public string Sdcontent { get; set; }
        public string Hdcontent { get; set; }
        public string UdSoundVersion { get; set; }
        public string Locale { get; set; }
        public string Steam { get; set; }

    }
}
