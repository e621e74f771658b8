/*
 * Provides an in-window modal prompt. ShowDialog sets the message, icon and button captions, makes
 * the overlay visible, then waits in a loop that keeps the dispatcher running until a click hides
 * it. The click handlers record the answer in _result and set _hideRequest through HideDialog,
 * which ends the loop so ShowDialog can return that answer. The control starts collapsed and
 * collapses again after every answer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using TalnoNor.Localization;

namespace TalnoNor.Controls
{
    /// <summary>
    /// Логика взаимодействия для ModalDialog.xaml
    /// </summary>
    public partial class ModalDialog : UserControl
    {
        public ModalDialog()
        {
            InitializeComponent();
            this.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Bindable message text, empty by default; ShowDialog writes it on each call.
        /// </summary>
        public static readonly DependencyProperty MessageProperty =
             DependencyProperty.Register("Message", typeof(string), typeof(ModalDialog), new UIPropertyMetadata(string.Empty));
        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }
        /// <summary>
        /// Set by HideDialog and read by the wait loop in ShowDialog; cleared just before the loop
        /// starts.
        /// </summary>
        private bool _hideRequest = false;
        /// <summary>
        /// Reset at the start of each call, so only a button of this dialog can make it true.
        /// </summary>
        private bool _result = false;
        /// <summary>
        /// Blocks the caller until a button or the close area is clicked, pumping the dispatcher so
        /// the window keeps working. Returns true only for the OK, Continue or Yes button. If an
        /// exception occurs or the application shuts down first, false is returned.
        /// </summary>
        public bool ShowDialog(string message, InfoBlockIcon infoBlockIcon, ModalDialogButtons dialogButtons)
        {
            _result = false;
            try
            {
                this.Message = message;
                object icon = null;
                // An icon is replaced only when its resource is found. For any other icon value,
                // or a missing resource, the icon from an earlier call stays.
                switch (infoBlockIcon)
                {
                    case InfoBlockIcon.Acept:
                        icon = this.TryFindResource("PathCircleAceptGeometry");
                        if (icon != null)
                        {
                            this.IconInfoBlock.Content = icon;
                        }
                        break;
                    case InfoBlockIcon.Info:
                        icon = this.TryFindResource("PathCircleInfoGeometry");
                        if (icon != null)
                        {
                            this.IconInfoBlock.Content = icon;
                        }
                        break;
                    case InfoBlockIcon.WarningRed:
                        icon = this.TryFindResource("AlarmIcon_Red");
                        if (icon != null)
                        {
                            this.IconInfoBlock.Content = icon;
                        }
                        break;
                    case InfoBlockIcon.WarningOrange:
                        icon = this.TryFindResource("AlarmIcon_Orange");
                        if (icon != null)
                        {
                            this.IconInfoBlock.Content = icon;
                        }
                        break;
                    default:
                        break;
                }
                // The two buttons always raise the same two handlers, so OkButton means a true
                // answer whatever its caption (Continue, OK or Yes), and CancelButton means false.
                // Captions come from localized strings except the padded OK. An unknown value
                // leaves the buttons as the previous call set them.
                switch (dialogButtons)
                {
                    case ModalDialogButtons.ContinueCancle:
                        OkButton.Visibility = Visibility.Visible;
                        CancelButton.Visibility = Visibility.Visible;
                        OkButton.Content = LocalizationManager.GetLocalizedString("Message_ModalDialogWindow_ButtonContinue");
                        CancelButton.Content = LocalizationManager.GetLocalizedString("Message_ModalDialogWindow_ButtonCancel");
                        break;
                    case ModalDialogButtons.OK:
                        OkButton.Visibility = Visibility.Visible;
                        CancelButton.Visibility = Visibility.Collapsed;
                        OkButton.Content = "   OK   ";
                        break;
                    case ModalDialogButtons.Cancle:
                        OkButton.Visibility = Visibility.Collapsed;
                        CancelButton.Visibility = Visibility.Visible;
                        CancelButton.Content = LocalizationManager.GetLocalizedString("Message_ModalDialogWindow_ButtonCancel");
                        break;
                    case ModalDialogButtons.OKCancle:
                        OkButton.Visibility = Visibility.Visible;
                        CancelButton.Visibility = Visibility.Visible;
                        OkButton.Content = "   OK   ";
                        CancelButton.Content = LocalizationManager.GetLocalizedString("Message_ModalDialogWindow_ButtonCancel");
                        break;
                    case ModalDialogButtons.YesNo:
                        OkButton.Visibility = Visibility.Visible;
                        CancelButton.Visibility = Visibility.Visible;
                        OkButton.Content = LocalizationManager.GetLocalizedString("Message_ModalDialogWindow_ButtonYes");
                        CancelButton.Content = LocalizationManager.GetLocalizedString("Message_ModalDialogWindow_ButtonNo");
                        break;
                    default:
                        break;
                }
                this.Visibility = Visibility.Visible;
                _hideRequest = false;
                while (!_hideRequest)
                {
                    // Stop waiting once the application shuts down. The result then stays false.
                    if (this.Dispatcher.HasShutdownStarted || this.Dispatcher.HasShutdownFinished)
                    {
                        break;
                    }
                    // Invoking an empty delegate at Background priority first runs pending
                    // higher-priority work such as input and rendering. This is how the button
                    // clicks get handled while this method still blocks. The 10 ms sleep keeps the
                    // loop from spinning at full speed.
                    this.Dispatcher.Invoke(DispatcherPriority.Background, new Action(delegate { }));
                    System.Threading.Thread.Sleep(10);
                }
            }
            catch (Exception) { }
            return _result;
        }
        private void HideDialog()
        {
            // The wait loop sees the flag on its next pass, within about one 10 ms sleep.
            _hideRequest = true;
            this.Visibility = Visibility.Collapsed;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // The result must be set before HideDialog, because once the loop ends ShowDialog
            // returns _result.
            _result = true;
            HideDialog();
        }
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            _result = false;
            HideDialog();
        }

        /// <summary>
        /// Clicking the close area counts the same as Cancel.
        /// </summary>
        private void GridForClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _result = false;
            HideDialog();
        }
    }
}
