/*
 * Downloads a file over HTTP to a path on disk and reports progress either to a WPF ProgressBar
 * through its Dispatcher or to a view object's ProgressValue. DownloadFile starts an asynchronous
 * WebClient transfer and polls it from the calling thread, while the two handlers record
 * completion, errors and the bar's value in the shared instance fields. The two
 * DownloadFileWithResume overloads read the response synchronously and append to a partial file
 * when the server answers with partial content. Each method returns a bool and leaves a localized
 * message in the public Error field on failure; the fields are overwritten at the start of each
 * call, so two downloads running on one instance would share state.
 */
using System;
using System.ComponentModel;


using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Controls;
using TalnoNor.Localization;


namespace ModsCheck.Manager
{
    public class FileDownloader
    {
        /// <summary>
        /// Bar captured by DownloadFile for HandleDownloadProgress; the resume overloads never set
        /// it.
        /// </summary>
        ProgressBar Progresbar;
        /// <summary>
        /// Token checked by both the poll loop in DownloadFile and HandleDownloadProgress.
        /// </summary>
        CancellationToken DownLoadCancelToken;

        /// <summary>
        /// Set by HandleDownloadComplete; the poll loop in DownloadFile waits for it.
        /// </summary>
        bool DownloadComplete = false;
        /// <summary>
        /// Empty after a call that reports no failure; otherwise a localized message formatted with
        /// the URL and, for exceptions, their message text.
        /// </summary>
        public string Error = string.Empty;
        /// <summary>
        /// Kept so HandleDownloadComplete can put the URL in its message, since the event arguments
        /// do not carry it.
        /// </summary>
        string Url;
        /// <summary>
        /// Blocks the calling thread in 500 ms sleeps until the transfer completes, is cancelled or
        /// shows no progress for about a minute, and returns true only when the file exists and no
        /// error was recorded.
        /// </summary>
        public bool DownloadFile(string url, string filePath, ProgressBar progressBar, CancellationToken cancelToken)
        {

            try
            {
                string folder = Path.GetDirectoryName(filePath);
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                DownLoadCancelToken = cancelToken;
                Error = string.Empty;
                Url = url;
                // The bar is touched only through its Dispatcher, since WPF controls belong to
                // their own thread; every read and write of the bar below follows the same
                // pattern.
                progressBar.Dispatcher.Invoke(new Action(() =>
                {
                    progressBar.Minimum = 0;
                    progressBar.Value = progressBar.Minimum;
                    progressBar.Maximum = 100;
                }));
                Progresbar = progressBar;
                DownloadComplete = false;
                double lastProgress = 0;

                using (var webClient = new WebClient())
                {
                    webClient.Proxy = null;
                    // Both handlers write into the instance fields that the loop below reads.
                    webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(HandleDownloadProgress);
                    webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(HandleDownloadComplete);
                    // The token goes in only as the user state; cancellation reaches the transfer
                    // through HandleDownloadProgress calling CancelAsync.
                    webClient.DownloadFileAsync(new Uri(url), filePath, cancelToken);
                    int stallCount = 0;
                    // Each pass sleeps 500 ms. The loop ends once stallCount reaches 121 passes
                    // in a row with no change in the bar, about 60 seconds.
                    while (DownLoadCancelToken.IsCancellationRequested == false && DownloadComplete == false && stallCount <= 120)//так загрузка обновления не зависнет, спустя минуту ожидания тайм-аут.
                    {
                        Thread.Sleep(500);
                        double currentProgress = 0;
                        // Progress is judged from the bar's value, not from bytes received, so a
                        // large file that stays on one whole percent for a minute counts as
                        // stalled.
                        progressBar.Dispatcher.Invoke(new Action(() =>
                        {
                            currentProgress = progressBar.Value;
                        }));

                        if (lastProgress == currentProgress && DownloadComplete == false)
                        {
                            //Никуда не движемся, подготовка, обработка. 
                            stallCount += 1;
                        }
                        else
                        {
                            lastProgress = currentProgress;
                            //Ждем дальше пока не закончится обработка или время.
                            stallCount = 0;
                        }
                    }
                    // A cancelled call returns false without setting Error.
                    if (cancelToken.IsCancellationRequested)
                    {
                        return false;
                    }
                    else if (stallCount >= 120)
                    {
                        // The timeout stops the transfer and records the unable-to-download
                        // message, which carries only the URL.
                        webClient.CancelAsync();
                        Error = string.Format(LocalizationManager.GetLocalizedString("Message_Error_Unable_to_Download_File"), url);
                        return false;
                    }
                    else
                    {
                        
                        // A failed transfer can still leave a file at the path, so the Error set
                        // by HandleDownloadComplete decides the result.
                        if (File.Exists(filePath) && string.IsNullOrEmpty(Error))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }                     
                    }                    
                }
            }
            catch (Exception ex)
            {
                // Failures in creating the folder, building the Uri or starting the transfer all
                // end here as a formatted message.
                Error = string.Format(LocalizationManager.GetLocalizedString("Message_Error_Downloading_File"), url, ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Runs when the async transfer ends, whether it succeeded, failed or was cancelled, and
        /// always sets DownloadComplete so the poll loop can exit. Cancellations leave Error
        /// untouched; for a failure, the inner exception's message is used when there is one.
        /// </summary>
        void HandleDownloadComplete(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null && !e.Cancelled)
            {
                if (e.Error.InnerException != null && e.Error.InnerException.Message != null)
                {
                    Error = String.Format(LocalizationManager.GetLocalizedString("Message_Error_Downloading_File"), Url, e.Error.InnerException.Message);
                }
                else
                {
                    Error = String.Format(LocalizationManager.GetLocalizedString("Message_Error_Downloading_File"), Url, e.Error.Message);
                }
                WebClient web = sender as WebClient;
                if (web != null)
                {
                    web.CancelAsync();
                }
            }
            DownloadComplete = true;

        }
        /// <summary>
        /// Cancels the transfer once the token is signalled, then copies the percentage to the bar,
        /// clamped to its Maximum of 100.
        /// </summary>
        void HandleDownloadProgress(object sender, DownloadProgressChangedEventArgs e)
        {
            if (DownLoadCancelToken.IsCancellationRequested)
            {
                WebClient web = sender as WebClient;
                if (web != null)
                {
                    web.CancelAsync();
                }
            }
            // MethodInvoker serves here only as a parameterless delegate type for
            // Dispatcher.Invoke.
            Progresbar.Dispatcher.Invoke(new System.Windows.Forms.MethodInvoker(() =>
            {
                if (e.ProgressPercentage <= Progresbar.Maximum)
                {
                    Progresbar.Value = e.ProgressPercentage;
                }
                else
                {
                    Progresbar.Value = Progresbar.Maximum;
                }
            }));
        }
        /// <summary>
        /// Synchronous download that continues a partial file. Bytes already on disk are kept, and
        /// only the rest is requested. A server that ignores the range sends the whole file, which
        /// then replaces the partial one.
        /// </summary>
        public bool DownloadFileWithResume(string url, string filePath, ProgressBar progressBar, CancellationToken cancelToken)
        {
            try
            {
                // This return comes before Error is cleared, so Error still holds whatever the
                // previous call left.
                if (cancelToken.IsCancellationRequested)
                {
                    return false;
                }
                progressBar.Dispatcher.Invoke(new Action(() =>
                {
                    progressBar.Minimum = 0;
                    progressBar.Value = progressBar.Minimum;
                    progressBar.Maximum = 100;
                }));
                long remainingLength = 0;
                // The read buffer is 1024 * 1000 = 1,024,000 bytes.
                int incomingMaxLength = 1024;
                incomingMaxLength *= 1000;

                long existLength = 0;

                Error = string.Empty;
                Url = url;


                string folder = Path.GetDirectoryName(filePath);
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                if (File.Exists(filePath))
                {
                    // The length of a partial file from an earlier attempt is the offset to resume
                    // from.
                    existLength = new System.IO.FileInfo(filePath).Length;
                }

                FileMode fileMode;

                // A non-empty file is appended to, if the server answers with the part asked
                // for. An empty or missing file is started fresh.
                if (existLength > 0)
                    fileMode = FileMode.Append;
                else
                    fileMode = FileMode.Create;


                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                // Asks for bytes from existLength to the end; with 0 this is the whole file.
                request.AddRange(existLength);
                // An error status, such as a server rejecting the range, throws here and ends in
                // the catch.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream remoteStream = response.GetResponseStream())
                using (FileStream localStream = new FileStream(filePath, response.StatusCode == HttpStatusCode.PartialContent ? fileMode : FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                {
                    // ContentLength is only the remaining part, so the full size is remainingLength
                    // + existLength. Without a partial answer the whole file comes, and nothing on
                    // disk is kept. ContentLength is -1 when the server sends no length.
                    remainingLength = response.ContentLength;
                    if (response.StatusCode != HttpStatusCode.PartialContent)
                        existLength = 0;

                    int bytesSize;
                    byte[] downBuffer = new byte[incomingMaxLength];
                    // Cancellation is checked after each read, so the chunk read at that moment is
                    // not written.
                    while ((bytesSize = remoteStream.Read(downBuffer, 0, downBuffer.Length)) > 0 && !cancelToken.IsCancellationRequested)
                    {
                        localStream.Write(downBuffer, 0, bytesSize);
                        // Long division truncates to a whole percent. With 400 bytes already on
                        // disk, 600 remaining and 100 new bytes written, 500 * 100 / 1000 = 50.
                        // Without a length from the server the bar stays at 0.
                        double percentProgress = remainingLength < 0 ? 0 : ((localStream.Length) * 100) / (remainingLength + existLength);
                        // Invoke waits for the UI thread, so each chunk's write is followed by a
                        // blocking bar update.
                        progressBar.Dispatcher.Invoke(new Action(() =>
                        {
                            progressBar.Value = percentProgress;
                        }));

                    }

                }
                // A cancelled download keeps its partial file on disk, so a later call can resume
                // from it.
                if (cancelToken.IsCancellationRequested)
                {
                    return false;
                }
                if (File.Exists(filePath) && string.IsNullOrEmpty(Error))
                {
                    var fileInfo = new System.IO.FileInfo(filePath);
                    // Success requires the file to match the expected total size exactly, unless
                    // the server sent no length. Any other length returns false with an empty
                    // Error.
                    if (remainingLength < 0 || fileInfo.Length == remainingLength + existLength)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }


            }
            catch (Exception ex)
            {
                // Covers failures in creating the folder, building the request, the response and
                // the file writes.
                Error = String.Format(LocalizationManager.GetLocalizedString("Message_Error_Downloading_File"), url, ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Same steps as the ProgressBar overload, but progress goes straight into
        /// view.ProgressValue without a Dispatcher, and the early cancellation check sits outside
        /// the try.
        /// </summary>
        public bool DownloadFileWithResume(string url, string filePath, TalnoNor.Model.Client.ViewParam view, CancellationToken cancelToken)
        {

            if (cancelToken.IsCancellationRequested)
            {
                return false;
            }
            try
            {
                // Reset before any network work, so a call that then fails shows 0.
                view.ProgressValue = 0;
                long remainingLength = 0;
                int incomingMaxLength = 1024;
                incomingMaxLength *= 1000;

                long existLength = 0;

                Error = string.Empty;
                Url = url;


                string folder = Path.GetDirectoryName(filePath);
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                if (File.Exists(filePath))
                {
                    existLength = new System.IO.FileInfo(filePath).Length;
                }

                FileMode fileMode;

                // Same rule as the other overload: append only to a non-empty file, and only if
                // the answer is partial content.
                if (existLength > 0)
                    fileMode = FileMode.Append;
                else
                    fileMode = FileMode.Create;


                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                // The request starts at the number of bytes already on disk.
                request.AddRange(existLength);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream remoteStream = response.GetResponseStream())
                using (FileStream localStream = new FileStream(filePath, response.StatusCode == HttpStatusCode.PartialContent ? fileMode : FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                {
                    // A full answer overrides resuming: the stream is opened with Create and
                    // existLength becomes 0, so the total is ContentLength alone.
                    remainingLength = response.ContentLength;
                    if (response.StatusCode != HttpStatusCode.PartialContent)
                        existLength = 0;

                    int bytesSize;
                    byte[] downBuffer = new byte[incomingMaxLength];
                    // The read loop ends at end of stream or on cancellation, whichever comes
                    // first.
                    while ((bytesSize = remoteStream.Read(downBuffer, 0, downBuffer.Length)) > 0 && !cancelToken.IsCancellationRequested)
                    {
                        localStream.Write(downBuffer, 0, bytesSize);
                        // Whole-percent division as in the other overload: 400 bytes on disk plus
                        // 100 new out of 1000 gives 50; an unknown length gives 0.
                        view.ProgressValue = remainingLength < 0 ? 0 : ((localStream.Length) * 100) / (remainingLength + existLength);

                    }

                }
                // Cancellation returns false with an empty Error and leaves the partial file in
                // place.
                if (cancelToken.IsCancellationRequested)
                {
                    return false;
                }
                if (File.Exists(filePath) && string.IsNullOrEmpty(Error))
                {
                    var fileInfo = new System.IO.FileInfo(filePath);
                    // The file must match the expected total exactly unless the server sent no
                    // length.
                    if (remainingLength < 0 || fileInfo.Length == remainingLength + existLength)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }


            }
            catch (Exception ex)
            {
                // Any exception, from the request or from the file, becomes the formatted download
                // message.
                Error = String.Format(LocalizationManager.GetLocalizedString("Message_Error_Downloading_File"), url, ex.Message);
                return false;
            }



        }
    }
}
