/*
 * Carries one settable string, config_domain, with no validation or notification.
 */
namespace TalnoNor.Model
{
    public class ArenaServerInfo
    {
        public string config_domain { get; set; }
    }
}
