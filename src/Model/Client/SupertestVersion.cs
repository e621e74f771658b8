using System;

namespace TalnoNor.Model.Client
{
    /// <summary>
    /// The reference versions that the supertest client publishes in its version.xml.
    /// </summary>
    [Serializable]
    public class SupertestVersion
    {
        public string Client { get; set; }
        public string Locale { get; set; }
        public string Hdcontent { get; set; }
        public string Launcher { get; set; }
    }
}
