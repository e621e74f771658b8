/*
 * Sets up application-wide startup behaviour: the UI language, last-chance exception handlers and
 * a resolver that supplies two libraries from embedded resources. Application_Startup registers
 * all of these, so none of them act before it runs. Unobserved task faults are appended to a log
 * file beside the executable, shown in a message box and marked observed, while UI-thread
 * exceptions are passed on unhandled. A failed log write is caught and ignored, so logging never
 * raises a second exception.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.IO;
using TalnoNor.Localization;
using System.Security.Principal;
using System.Diagnostics;
using System.Reflection;
using System.Globalization;
using System.Windows.Controls;

namespace TalnoNor
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {          
            LocalizationManager.Language = new CultureInfo("ru-RU");
           
            // The task's exception arrives wrapped in an AggregateException, so it is the inner
            // exception's message and stack trace that get logged and shown.
            TaskScheduler.UnobservedTaskException += (eventSender, excArgs) => 
            {
                 try
                 {
                     File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - Не перехваченное исключение : {1}" + Environment.NewLine, DateTime.Now.ToString(), (excArgs.Exception.InnerException.Message + "|" + excArgs.Exception.InnerException.StackTrace)));                
                 }
                 catch (Exception) { }
                    MessageBox.Show(string.Format("Exception.InnerException.Message: {0}\n", excArgs.Exception.InnerException.Message));
                    // Marking the fault observed keeps the runtime's unobserved-exception policy
                    // from escalating it.
                    excArgs.SetObserved();                   
            };
            Application.Current.DispatcherUnhandledException += AppDispatcherUnhandledException;
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
            
        }

        private void AppDispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // Leaving Handled false lets the exception continue past this handler, so WPF's
            // default unhandled-exception behaviour applies.
            e.Handled = false;
        }

        private void ShowUnhandeledException(System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            e.Handled = true;
            var exceptionText = e.Exception.Message + (e.Exception.InnerException != null ? "\n" + e.Exception.InnerException.Message : null);
            var messageText = string.Format(LocalizationManager.GetLocalizedString("Message_Application_Error_Body"), exceptionText);
            try
            {
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} : {1}" + Environment.NewLine, DateTime.Now.ToString(), exceptionText));
            }
            catch (Exception) { }
            // Only the No answer shuts the application down; Yes and Cancel both keep it running,
            // because Handled was already set to true.
            if (MessageBox.Show(messageText, LocalizationManager.GetLocalizedString("Message_Application_Error"), MessageBoxButton.YesNoCancel, MessageBoxImage.Error) == MessageBoxResult.No)
            {
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// The name test is a substring match on the requested assembly's display name, so any name
        /// containing either text gets that embedded library's bytes loaded as an assembly;
        /// returning null tells the runtime this resolver has nothing to offer.
        /// </summary>
        static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            if (args.Name.Contains("WGDevTools"))
            {
                return System.Reflection.Assembly.Load(TalnoNor.Properties.Resources.WGDevTools);
            }
            if (args.Name.Contains("WGUpdateServiceApi"))
            {
                return System.Reflection.Assembly.Load(TalnoNor.Properties.Resources.WGUpdateServiceApi);
            }

            return null;

        }
    }
}
