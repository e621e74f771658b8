namespace TalnoNor.Model.AppConfig
{
    /// <summary>
    /// The region whose portal, support and knowledge-base links the tool shows.
    /// </summary>
    public enum TalnoNorRegion
    {
        RU,
        EU,
        NA,
        ASIA,
        CN
    }
}
