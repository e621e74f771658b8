namespace TalnoNor
{
    /// <summary>
    /// The icon shown beside a message in the info block or the modal dialog.
    /// </summary>
    public enum InfoBlockIcon
    {
        None,
        Info,
        Acept,
        Progress,
        WarningOrange,
        WarningRed
    }

    /// <summary>
    /// The extra button shown under a message in the info block.
    /// </summary>
    public enum InfoBlockAdditionalButton
    {
        Collapsed,
        ReportView,
        RepairClient
    }

    /// <summary>
    /// The extra button shown beside the progress of a check.
    /// </summary>
    public enum CheckProgressAdditionalButton
    {
        Collapsed,
        StopCheck
    }
}
