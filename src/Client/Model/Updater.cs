namespace TalnoNor.Client.Model
{
    /// <summary>
    /// What installed and updates a client: the game center (EVRETIA), the game's own launcher,
    /// Steam, nothing known, or not yet determined.
    /// </summary>
    public enum Updater
    {
        Undefined,
        EVRETIA,
        Launcher,
        Steam,
        None
    }
}
