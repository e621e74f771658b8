namespace TalnoNor.Model
{
    /// <summary>
    /// A mod that the check knows: its name and the address of its reference file list.
    /// </summary>
    public class SupportedMod
    {
        public string ModsName { get; set; }
        public string ModsLink { get; set; }
    }
}
