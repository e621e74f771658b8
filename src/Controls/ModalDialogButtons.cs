namespace TalnoNor.Controls
{
    /// <summary>
    /// The buttons that ModalDialog.ShowDialog shows.
    /// </summary>
    public enum ModalDialogButtons
    {
        OK,
        Cancle,
        OKCancle,
        YesNo,
        ContinueCancle
    }
}
