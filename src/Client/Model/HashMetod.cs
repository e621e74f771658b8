namespace TalnoNor.Client.Model
{
    /// <summary>
    /// The hash that the check computes for the client's local files, as the reference lists give
    /// theirs.
    /// </summary>
    public enum HashMetod
    {
        MD5,
        SHA1
    }
}
