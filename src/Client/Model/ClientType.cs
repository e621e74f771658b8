namespace TalnoNor.Client.Model
{
    /// <summary>
    /// The game of a client. The names are written into reports and addresses as they stand.
    /// </summary>
    public enum ClientType
    {
        Undefined,
        WorldOfTanks,
        WorldOfWarships,
        WorldOfWarplanes,
        Wotblitz,
        Arena,
        Caliber
    }
}
