namespace TalnoNor.Manager
{
    /// <summary>
    /// Whether Logging.LogAction writes the message into the check's log.
    /// </summary>
    public enum WriteToLog
    {
        Yes,
        No
    }
}
