/*
 * Runs check, repair and network-diagnostic jobs for game clients, each on its own task with a
 * cancellation token stored on the client. AddAndRunProcess sets the client's process type, adds
 * it to the queue, and then either starts the job or stores the request as an InQueue state.
 * CancelProcess and RemoveProcess move clients out of their InQueue or InProgress states. When a
 * task ends, its continuations turn a pressed cancel or a fault into a final state. The
 * CheckingStateChanged handler reacts to final and cancelled states by starting the first waiting
 * client, so the queue moves forward through state changes rather than through the tasks
 * themselves. ProcessIsRunning, RunProcess and ChangeAllProcessesToQueue take no lock of their own
 * and run under the lock their callers hold.
 */
using TalnoNor.Client.Model;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using TalnoNor.Controls;
using TalnoNor.Localization;

using TalnoNor.Model;
using TalnoNor.Model.Client;

namespace TalnoNor.Manager
{

    /// <summary>
    /// Keeps the clients that have a check, repair or network job. A job counts as running only
    /// while its client is in one of the InProgress states. The queue lets one job start at a time,
    /// and the next one is started from the state-change handler. The methods that read and change
    /// the queue hold the instance's lock, and RunProcess puts the client in its InProgress state
    /// before its job starts, so no second job can start alongside it.
    /// </summary>
    public class QueueProcesses : ViewModelNotify
    {
        #region Fields

        /// <summary>
        /// Backing field for AlarmNotification. Only the constructor sets it to false, and only the
        /// state-change handler sets it to true.
        /// </summary>
        private bool alarmNotification;

        #endregion
        #region Properties

        /// <summary>
        /// Clients stay in the list after their job ends, until RemoveProcess removes them, so
        /// whether a job is running is found by scanning states, not by list membership. List order
        /// decides which waiting client RunFirstProcessFromQueue starts next.
        /// </summary>
        public ObservableCollection<ClientInfo> ClientInfoList_Queue { get; set; }
        /// <summary>
        /// Passed only to repair jobs, through RecoveryClient.
        /// </summary>
        private ModalDialog Dialog { get; set; }
        #endregion

        /// <summary>
        /// The setter raises PropertyChanged on every set, even when the value does not change.
        /// </summary>
        public bool AlarmNotification
        {
            get => alarmNotification;
            set
            {
                alarmNotification = value;
                RaisePropertyChanged(nameof(AlarmNotification));
            }
        }

        public QueueProcesses(ModalDialog dialog)
        {
            AlarmNotification = false;
            Dialog = dialog;
            ClientInfoList_Queue = new ObservableCollection<ClientInfo>();
            // The event is subscribed through the ClientInfo type, so it is static. The handler is
            // called for state changes of every ClientInfo, including clients that were never
            // added to this queue.
            ClientInfo.CheckingStateChanged += ClientInfo_CheckingStateChanged;
        }

        /// <summary>
        /// Add client in the queue and run current first 
        /// Client checking only if process is not running
        /// </summary>
        /// <param name="client"></param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddAndRunProcess(ClientInfo client, CheckingState checkingState)
        {
            // Every exception in the body is swallowed, so the caller gets no result or error
            // either way.
            try
            {
                // A client already in the queue is not added again, and its process type is not
                // set again. It still goes through the start-or-queue steps below, so a call for a
                // client that has finished starts it again with the requested state.
                if (client != null && !ClientInfoList_Queue.Contains(client))
                {
                    // InQueue and InProgress requests of the same kind give the same process type.
                    // A client type not listed keeps the process type it had, and any other
                    // checking state sets none.
                    switch (checkingState)
                    {
                        case CheckingState.InQueueClientCheck:
                        case CheckingState.InQueueClientRepair:
                        case CheckingState.InProgressClientCheck:
                        case CheckingState.InProgressClientRepair:
                            if (client.ClientType == ClientType.Arena)
                            {
                                client.ViewClientCheckInfo.ProcessType = ProcessType.ArenaCheck;
                            }
                            else if (client.ClientType == ClientType.Caliber)
                            {
                                client.ViewClientCheckInfo.ProcessType = ProcessType.CaliberCheck;
                            }
                            else if (client.ClientType == ClientType.Wotblitz)
                            {
                                client.ViewClientCheckInfo.ProcessType = ProcessType.WorldOfTanksBlitzCheck;
                            }
                            else if (client.ClientType == ClientType.WorldOfTanks)
                            {
                                client.ViewClientCheckInfo.ProcessType = ProcessType.WorldOfTanksCheck;
                            }
                            else if (client.ClientType == ClientType.WorldOfWarplanes)
                            {
                                client.ViewClientCheckInfo.ProcessType = ProcessType.WorldOfWarplanesCheck;
                            }
                            else if (client.ClientType == ClientType.WorldOfWarships)
                            {
                                client.ViewClientCheckInfo.ProcessType = ProcessType.WorldOfWarshipsCheck;
                            }
                            break;
                        case CheckingState.InQueueNetworkCheck:
                        case CheckingState.InProgressNetworkCheck:
                            client.ViewClientCheckInfo.ProcessType = ProcessType.NetworkDiagnostic;
                            break;
                    }

                    // Added at the end of the list, so RunFirstProcessFromQueue reaches a new
                    // client after every client added before it.
                    ClientInfoList_Queue.Add(client);
                }

                // An InProgress request asks for this job to run now. Every running job is put
                // back into its InQueue state and has its token cancelled, so ProcessIsRunning
                // then finds nothing running and the job starts below. Example: with A in
                // InProgressClientCheck, a request for B with InProgressClientRepair leaves A in
                // InQueueClientCheck and starts B's repair.
                if (checkingState == CheckingState.InProgressClientCheck || checkingState == CheckingState.InProgressClientRepair || checkingState == CheckingState.InProgressNetworkCheck)
                {
                    ChangeAllProcessesToQueue();
                }

                // RunProcess sets the InProgress state before it returns, while the lock is still
                // held. A caller that takes the lock next therefore already sees this job as
                // running.
                if (!ProcessIsRunning())
                {
                    RunProcess(client, checkingState);
                }
                else
                {
                    // Both forms of a request are stored as the InQueue state of the same kind,
                    // which is the state RunFirstProcessFromQueue looks for. The state-change
                    // handler starts the client later.
                    switch (checkingState)
                    {
                        case CheckingState.InQueueClientCheck:
                        case CheckingState.InProgressClientCheck:
                            client.ClientCheckingState = CheckingState.InQueueClientCheck;
                            break;
                        case CheckingState.InQueueClientRepair:
                        case CheckingState.InProgressClientRepair:
                            client.ClientCheckingState = CheckingState.InQueueClientRepair;
                            break;
                        case CheckingState.InQueueNetworkCheck:
                        case CheckingState.InProgressNetworkCheck:
                            client.ClientCheckingState = CheckingState.InQueueNetworkCheck;
                            break;
                    }

                    // Uses the same Info icon as the cancelled and put-back states.
                    client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Info;
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Start the client process
        /// </summary>
        private void RunProcess(ClientInfo client, CheckingState checkingState)
        {
            try
            {
                // A checking state outside the six listed starts nothing and changes no state.
                switch (checkingState)
                {
                    case CheckingState.InQueueClientCheck:
                    case CheckingState.InProgressClientCheck:
                        // Each run gets a new token source, which replaces the client's previous
                        // one. CancelProcess, RemoveProcess and ChangeAllProcessesToQueue cancel
                        // whichever source is stored on the client when they run, so they reach
                        // only the latest run.
                        client.TokenSource = new CancellationTokenSource();
                        // The token is copied into a local before the task starts, so this run
                        // keeps its own token even after a later run replaces TokenSource.
                        CancellationToken checkToken = client.TokenSource.Token;
                        // Set before the task is created, so ProcessIsRunning already counts this
                        // client as running when the caller releases the lock.
                        client.ClientCheckingState = CheckingState.InProgressClientCheck;

                        // The lambda takes a parameter, so the StartNew(Action<object>, object)
                        // overload is used. The token is passed only as the ignored state argument
                        // and is not the task's cancellation token. The task therefore always runs
                        // its body, and cancellation reaches the job only through the token that
                        // CheckClient receives.
                        Task checkTask = new TaskFactory().StartNew((state) => { client.CheckClient(checkToken); }, checkToken);
                        // Exactly one of the two continuations runs for a task: this one when it
                        // did not fault, the next one when it did. This one changes the state only
                        // when a cancel was pressed, and leaves any other state the job ended in
                        // as it is.
                        checkTask.ContinueWith(t =>
                        {
                            switch (client.ClientCheckingState)
                            {
                                case CheckingState.UserPressedCancellClientCheck:
                                    // The handler below starts the next queued job on a
                                    // UserCancelled state.
                                    client.ClientCheckingState = CheckingState.UserCancelledClientCheck;

                                    client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Info;
                                    // Message holds a localization key, not display text.
                                    // CancelProcess and RemoveProcess set the same keys.
                                    client.ViewClientCheckInfo.Message = "Message_CheckingState_UserCancelledClientCheck";
                                    break;
                            }
                        }, TaskContinuationOptions.NotOnFaulted);

                        // Runs only when CheckClient threw.
                        checkTask.ContinueWith(t =>
                        {
                            // The dialog shows only the first inner exception's message, while the
                            // log below gets every inner exception. The state is set only after
                            // ShowDialog returns, so the next waiting job does not start before
                            // then.
                            Logging.ShowDialog(LocalizationManager.GetLocalizedString("Message_ClientCheck_Crashed") + t.Exception.InnerException.Message, InfoBlockIcon.WarningOrange, ModalDialogButtons.OK);

                            foreach (Exception exc in t.Exception.InnerExceptions)
                            {
                                // Appends one entry per inner exception to TalnoNorError.log in the
                                // application folder, creating the file if it is missing. The
                                // entry format is "<time> - <localized text> <message>|<stack
                                // trace>". Stack traces contain line breaks, so one entry can span
                                // several lines.
                                try
                                {
                                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"TalnoNorError.log"), $"{DateTime.Now}" + " - " + $"{LocalizationManager.GetLocalizedString("Message_ClientCheck_UnknownCrashed")}" + " " + exc.Message + "|" + exc.StackTrace + $"{Environment.NewLine}");
                                }
                                catch (Exception) { }
                            }

                            // This continuation does not check the current state, so a pressed
                            // cancel is overwritten here. ExceptionClientCheck is a final state:
                            // the handler raises the alarm and starts the next waiting job.
                            client.ClientCheckingState = CheckingState.ExceptionClientCheck;
                            client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.WarningOrange;
                            client.ViewClientCheckInfo.Message = "Message_ClientCheck_Crashed_With_Log";
                        }, TaskContinuationOptions.OnlyOnFaulted);
                        break;
                    case CheckingState.InQueueClientRepair:
                    case CheckingState.InProgressClientRepair:
                        client.TokenSource = new CancellationTokenSource();
                        CancellationToken repairToken = client.TokenSource.Token;
                        // Same steps as the check branch, with the repair states and message keys.
                        client.ClientCheckingState = CheckingState.InProgressClientRepair;

                        // Only the repair job receives the dialog that was passed to the
                        // constructor. The same StartNew overload is used, so the token again goes
                        // in only as the ignored state argument.
                        Task repairTask = new TaskFactory().StartNew((state) => { client.RecoveryClient(repairToken, Dialog); }, repairToken);
                        repairTask.ContinueWith(t =>
                        {
                            switch (client.ClientCheckingState)
                            {
                                case CheckingState.UserPressedCancellClientRepair:
                                    client.ClientCheckingState = CheckingState.UserCancelledClientRepair;

                                    client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Info;
                                    client.ViewClientCheckInfo.Message = "Message_CheckingState_UserCancelledClientRepair";
                                    break;
                            }
                        }, TaskContinuationOptions.NotOnFaulted);

                        // Fault path of the repair job, the same as the check fault path. Its log
                        // entries use the repair localization text, so entries from different job
                        // kinds can be told apart in the shared TalnoNorError.log.
                        repairTask.ContinueWith(t =>
                        {
                            Logging.ShowDialog(LocalizationManager.GetLocalizedString("Message_ClientRepair_Crashed") + t.Exception.InnerException.Message, InfoBlockIcon.WarningOrange, ModalDialogButtons.OK);

                            foreach (Exception exc in t.Exception.InnerExceptions)
                            {
                                try
                                {
                                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"TalnoNorError.log"), $"{DateTime.Now}" + " - " + $"{LocalizationManager.GetLocalizedString("Message_ClientRepair_UnknownCrashed")}" + " " + exc.Message + "|" + exc.StackTrace + $"{Environment.NewLine}");
                                }
                                catch (Exception) { }
                            }

                            client.ClientCheckingState = CheckingState.ExceptionClientRepair;
                            client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.WarningOrange;
                            client.ViewClientCheckInfo.Message = "Message_ClientRepair_Crashed_With_Log";
                        }, TaskContinuationOptions.OnlyOnFaulted);
                        break;
                    case CheckingState.InQueueNetworkCheck:
                    case CheckingState.InProgressNetworkCheck:
                        client.TokenSource = new CancellationTokenSource();
                        CancellationToken networkToken = client.TokenSource.Token;
                        // Network diagnostics follow the same pattern. The client type does not
                        // matter here, because the process type was already set to
                        // NetworkDiagnostic.
                        client.ClientCheckingState = CheckingState.InProgressNetworkCheck;

                        Task networkTask = new TaskFactory().StartNew((state) => { client.NetworkDiag(networkToken); }, networkToken);
                        networkTask.ContinueWith(t =>
                        {
                            switch (client.ClientCheckingState)
                            {
                                case CheckingState.UserPressedCancellNetworkCheck:
                                    client.ClientCheckingState = CheckingState.UserCancelledNetworkCheck;

                                    client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Info;
                                    client.ViewClientCheckInfo.Message = "Message_CheckingState_UserCancelledNetworkCheck";
                                    break;
                            }
                        }, TaskContinuationOptions.NotOnFaulted);

                        networkTask.ContinueWith(t =>
                        {
                            Logging.ShowDialog(LocalizationManager.GetLocalizedString("Message_NetworkCheck_Crashed") + t.Exception.InnerException.Message, InfoBlockIcon.WarningOrange, ModalDialogButtons.OK);

                            foreach (Exception exc in t.Exception.InnerExceptions)
                            {
                                try
                                {
                                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"TalnoNorError.log"), $"{DateTime.Now}" + " - " + $"{LocalizationManager.GetLocalizedString("Message_NetworkCheck_UnknownCrashed")}" + " " + exc.Message + "|" + exc.StackTrace + $"{Environment.NewLine}");
                                }
                                catch (Exception) { }
                            }

                            // ExceptionNetworkCheck is one of the final states, so the handler
                            // starts the next waiting job after this line.
                            client.ClientCheckingState = CheckingState.ExceptionNetworkCheck;
                            client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.WarningOrange;
                            client.ViewClientCheckInfo.Message = "Message_NetworkCheck_Crashed_With_Log";
                        }, TaskContinuationOptions.OnlyOnFaulted);
                        break;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Run first process from queue
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void RunFirstProcessFromQueue()
        {
            // The lock is re-entrant, so RemoveProcess can call this while it already holds the
            // lock. A call from the state-change handler waits until any public method holding the
            // lock has finished.
            try
            {
                // Returns without doing anything while any client in the queue is InProgress.
                if (!ProcessIsRunning())
                {
                    // Starts the first client in list order that is in an InQueue state, and skips
                    // clients in final or cancelled states. Example: for [A Completed, B
                    // InQueueNetworkCheck, C InQueueClientCheck], only B starts.
                    foreach (ClientInfo client in ClientInfoList_Queue)
                    {
                        if (client.ClientCheckingState == CheckingState.InQueueClientCheck || client.ClientCheckingState == CheckingState.InQueueClientRepair || client.ClientCheckingState == CheckingState.InQueueNetworkCheck)
                        {
                            // RunProcess changes the client's state but not the list, and the loop
                            // returns right after, so the foreach is not broken by a change to the
                            // collection.
                            RunProcess(client, client.ClientCheckingState);
                            return;
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Check if Process is running
        /// </summary>
        private bool ProcessIsRunning()
        {
            // Returns false for an empty queue, and also when an exception occurs during the scan.
            try
            {
                foreach (ClientInfo client in ClientInfoList_Queue)
                {
                    // Only the three InProgress states count as running. A client whose cancel was
                    // pressed (UserPressedCancell) is not counted, even while its task is still
                    // finishing.
                    if (client.ClientCheckingState == CheckingState.InProgressClientCheck || client.ClientCheckingState == CheckingState.InProgressClientRepair || client.ClientCheckingState == CheckingState.InProgressNetworkCheck)
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Cancel process
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void CancelProcess(ClientInfo client)
        {
            try
            {
                // A null client, or one that is not in this queue, is ignored.
                if (client != null && ClientInfoList_Queue.Contains(client))
                {
                    // A queued client also leaves its InQueue state here, so
                    // RunFirstProcessFromQueue will no longer start it. No task of its own finishes
                    // its cancel, so it goes straight to UserCancelled.
                    switch (client.ClientCheckingState)
                    {
                        case CheckingState.InQueueClientCheck:
                            client.ClientCheckingState = CheckingState.UserCancelledClientCheck;
                            client.ViewClientCheckInfo.Message = "Message_CheckingState_UserCancelledClientCheck";
                            break;
                        // A running job is only marked as pressed here. Its NotOnFaulted
                        // continuation changes this to UserCancelled after the task returns, and
                        // that state then starts the next job. Until then ProcessIsRunning returns
                        // false, so AddAndRunProcess can start another job while this one is still
                        // finishing.
                        case CheckingState.InProgressClientCheck:
                            client.ClientCheckingState = CheckingState.UserPressedCancellClientCheck;
                            break;
                        case CheckingState.InQueueClientRepair:
                            client.ClientCheckingState = CheckingState.UserCancelledClientRepair;
                            client.ViewClientCheckInfo.Message = "Message_CheckingState_UserCancelledClientRepair";
                            break;
                        case CheckingState.InProgressClientRepair:
                            client.ClientCheckingState = CheckingState.UserPressedCancellClientRepair;
                            break;
                        case CheckingState.InQueueNetworkCheck:
                            client.ClientCheckingState = CheckingState.UserCancelledNetworkCheck;
                            client.ViewClientCheckInfo.Message = "Message_CheckingState_UserCancelledNetworkCheck";
                            break;
                        case CheckingState.InProgressNetworkCheck:
                            client.ClientCheckingState = CheckingState.UserPressedCancellNetworkCheck;
                            break;
                    }

                    // The token is cancelled whatever the state is, including final states. For a
                    // waiting client this is the source of an earlier run, if there was one, and
                    // RunProcess gives any later run a new source.
                    if (client.TokenSource != null)
                    {
                        client.TokenSource.Cancel();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Remove process
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveProcess(ClientInfo client)
        {
            try
            {
                // A client that is not in the queue is ignored, and no next job is started.
                if (ClientInfoList_Queue.Contains(client))
                {
                    if (client.TokenSource != null)
                    {
                        client.TokenSource.Cancel();
                    }

                    // Only queued clients are marked cancelled here. A running client is cancelled
                    // through its token and removed with its state unchanged, and its
                    // continuations still hold it and can update it after removal. The next queued
                    // job is then started, as no final state of the removed client will start it.
                    switch (client.ClientCheckingState)
                    {
                        case CheckingState.InQueueClientCheck:
                            // The state passes through UserPressedCancell before UserCancelled.
                            // The handler ignores the first and starts the next waiting job on the
                            // second, while this client is still in the list. That client is
                            // skipped, because it is no longer in an InQueue state.
                            client.ClientCheckingState = CheckingState.UserPressedCancellClientCheck;
                            client.ClientCheckingState = CheckingState.UserCancelledClientCheck;

                            client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Info;
                            client.ViewClientCheckInfo.Message = "Message_CheckingState_UserCancelledClientCheck";
                            break;
                        case CheckingState.InQueueClientRepair:
                            client.ClientCheckingState = CheckingState.UserPressedCancellClientRepair;
                            client.ClientCheckingState = CheckingState.UserCancelledClientRepair;

                            client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Info;
                            client.ViewClientCheckInfo.Message = "Message_CheckingState_UserCancelledClientRepair";
                            break;
                        case CheckingState.InQueueNetworkCheck:
                            client.ClientCheckingState = CheckingState.UserPressedCancellNetworkCheck;
                            client.ClientCheckingState = CheckingState.UserCancelledNetworkCheck;

                            client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Info;
                            client.ViewClientCheckInfo.Message = "Message_CheckingState_UserCancelledNetworkCheck";
                            break;
                    }
                    // The list is changed under the lock, so ProcessIsRunning and
                    // RunFirstProcessFromQueue do not scan it while another caller is changing it.
                    ClientInfoList_Queue.Remove(client);
                    // Example: removing A from [A InProgressClientCheck, B InQueueClientRepair]
                    // cancels A's token, drops A from the list, finds nothing running and starts
                    // B's repair.
                    RunFirstProcessFromQueue();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Перевести в Очередь все запущенные процессы.
        /// </summary>
        private void ChangeAllProcessesToQueue()
        {
            // Takes no lock of its own. It is called only from AddAndRunProcess, which holds the
            // lock.
            try
            {
                foreach (ClientInfo client in ClientInfoList_Queue)
                {
                    // The three ifs are separate rather than else-if. Each one moves the client
                    // out of the InProgress state it tests, so at most one of them matches a given
                    // client.
                    if (client.ClientCheckingState == CheckingState.InProgressClientCheck)
                    {
                        // The client is put back into its InQueue state, not a pressed-cancel
                        // state. The job's NotOnFaulted continuation therefore finds no cancel to
                        // finish and leaves the client waiting, and RunProcess later starts it
                        // again with a new token.
                        client.ClientCheckingState = CheckingState.InQueueClientCheck;
                        if (client.TokenSource != null)
                        {
                            client.TokenSource.Cancel();
                        }
                        client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Info;
                    }
                    if (client.ClientCheckingState == CheckingState.InProgressClientRepair)
                    {
                        client.ClientCheckingState = CheckingState.InQueueClientRepair;
                        if (client.TokenSource != null)
                        {
                            client.TokenSource.Cancel();
                        }
                        client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Info;
                    }
                    if (client.ClientCheckingState == CheckingState.InProgressNetworkCheck)
                    {
                        client.ClientCheckingState = CheckingState.InQueueNetworkCheck;
                        if (client.TokenSource != null)
                        {
                            client.TokenSource.Cancel();
                        }
                        client.ViewClientCheckInfo.InfoBlock = InfoBlockIcon.Info;
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        #region Notification and response

        /// <summary>
        /// Final states (mismatch, exception, damaged, completed, nothing selected) raise the alarm
        /// and start the next queued job. UserCancelled starts the next queued job without the
        /// alarm. InProgress only raises the alarm. All other states are ignored.
        /// </summary>
        private void ClientInfo_CheckingStateChanged(object sender, EventArgs e)
        {
            // A sender that is not a ClientInfo is ignored. The handler takes no lock itself;
            // RunFirstProcessFromQueue takes it.
            if (sender is ClientInfo client)
            {
                switch (client.ClientCheckingState)
                {
                    case CheckingState.VersionsDidntMatch:
                    case CheckingState.ExceptionClientCheck:
                    case CheckingState.ExceptionClientRepair:
                    case CheckingState.ExceptionNetworkCheck:
                    case CheckingState.ClientDamaged:
                    case CheckingState.Completed:
                    case CheckingState.ClientDidntSelected:
                    case CheckingState.ServerDidntSelected:
                        AlarmNotification = true;
                        // The client that changed state does not have to be in this queue. If
                        // nothing in this queue is running, this queue's first waiting client is
                        // started anyway.
                        RunFirstProcessFromQueue();
                        break;
                    case CheckingState.UserCancelledClientCheck:
                    case CheckingState.UserCancelledClientRepair:
                    case CheckingState.UserCancelledNetworkCheck:
                        // A cancellation does not raise the alarm, but it frees the queue, so the
                        // next waiting job is started.
                        RunFirstProcessFromQueue();
                        break;
                    case CheckingState.InProgressClientCheck:
                    case CheckingState.InProgressClientRepair:
                    case CheckingState.InProgressNetworkCheck:
                        // Only the alarm is set here. No job is started, because this state means
                        // one is already running.
                        AlarmNotification = true;
                        break;
                }
            }
        }
        #endregion
    }
}
