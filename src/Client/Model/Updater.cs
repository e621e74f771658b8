namespace TalnoNor.Client.Model
{
    /// <summary>
    /// What installed and updates a client: the game center (EVRETIA), the game's own launcher,
    /// Steam, or none of them (Undefined, also before it is determined).
    /// </summary>
    public enum Updater
    {
        Undefined,
        EVRETIA,
        Launcher,
        Steam
    }
}
