using System;
using System.Runtime.Serialization;

namespace TalnoNor.Model
{
    /// <summary>
    /// One echo request of a NetworkNode: its result in milliseconds (-2 pending, -1 lost) and
    /// when it was sent.
    /// </summary>
    [DataContract()]
    public class IcmpPing
    {
        [DataMember(Order = 1, Name = "Ping")]
        public int Ping { get; set; }

        [DataMember(Order = 2, Name = "RequestTime")]
        public DateTime RequestTime { get; set; }
    }
}
