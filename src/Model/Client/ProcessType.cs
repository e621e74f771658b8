namespace TalnoNor.Model.Client
{
    /// <summary>
    /// What a queued process does for its client.
    /// </summary>
    public enum ProcessType
    {
        WorldOfTanksCheck,
        WorldOfWarshipsCheck,
        WorldOfWarplanesCheck,
        WorldOfTanksBlitzCheck,
        ArenaCheck,
        CaliberCheck,
        NetworkDiagnostic
    }
}
