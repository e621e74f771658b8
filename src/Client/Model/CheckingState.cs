namespace TalnoNor.Client.Model
{
    /// <summary>
    /// Where a client stands in its check, repair or network check: not started, queued, running,
    /// cancelled (asked for, then done), failed, or finished with its outcome.
    /// </summary>
    public enum CheckingState
    {
        ClientDidntSelected,
        ServerDidntSelected,
        NoneClientCheck,
        InQueueClientCheck,
        InProgressClientCheck,
        UserPressedCancellClientCheck,
        UserCancelledClientCheck,
        ExceptionClientCheck,
        VersionsDidntMatch,
        ClientDamaged,
        InQueueClientRepair,
        InProgressClientRepair,
        UserPressedCancellClientRepair,
        UserCancelledClientRepair,
        ExceptionClientRepair,
        NoneNetworkCheck,
        InQueueNetworkCheck,
        InProgressNetworkCheck,
        UserPressedCancellNetworkCheck,
        UserCancelledNetworkCheck,
        ExceptionNetworkCheck,
        Completed
    }
}
