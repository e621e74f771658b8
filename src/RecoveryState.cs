namespace TalnoNor
{
    /// <summary>
    /// Where the repair of a client's files stands.
    /// </summary>
    public enum RecoveryState
    {
        None,
        InProgress,
        Cancelled,
        Completed
    }
}
