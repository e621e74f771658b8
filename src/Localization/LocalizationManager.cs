/*
 * Switches the UI language by loading one of a few XAML string dictionaries into a shared
 * ResourceDictionary, swapping it into the application's merged resources and raising
 * LanguageChanged. String lookups are served from that same dictionary, so Language must be set
 * before GetLocalizedString returns real text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace TalnoNor.Localization
{
    public class LocalizationManager
    {
        /// <summary>
        /// The single dictionary used by both the Language setter and GetLocalizedString.
        /// </summary>
        static ResourceDictionary ResDict { set; get; } = new ResourceDictionary();
        public static event EventHandler LanguageChanged;

        public static CultureInfo Language
        {
            get
            {
                // Reads and changes only the UI culture of the calling thread.
                return System.Threading.Thread.CurrentThread.CurrentUICulture;
            }
            set
            {
                try
                {
                    // A null value throws here and goes to the log below.
                    System.Threading.Thread.CurrentThread.CurrentUICulture = value;
                    // ru-RU, en-GB and zh-CN load their own file. Any other culture loads
                    // lang.ru-RU.xaml; for example, de-DE gets the Russian strings while
                    // CurrentUICulture stays de-DE.
                    switch (value.Name)
                    {
                        case "ru-RU":
                            ResDict.Source = new Uri(string.Format("Localization/lang.{0}.xaml", value.Name), UriKind.Relative);
                            break;
                        case "en-GB":
                            ResDict.Source = new Uri(string.Format("Localization/lang.{0}.xaml", value.Name), UriKind.Relative);
                            break;
                        case "zh-CN":
                            ResDict.Source = new Uri(string.Format("Localization/lang.{0}.xaml", value.Name), UriKind.Relative);
                            break;
                        default:
                            ResDict.Source = new Uri("Localization/lang.ru-RU.xaml", UriKind.Relative);
                            break;
                    }
                    // The first merged dictionary whose source starts with Localization/lang. is
                    // replaced at the same index, keeping its lookup precedence among the other
                    // merged dictionaries. If there is none, ResDict is added once.
                    ResourceDictionary oldLangDict = Application.Current.Resources.MergedDictionaries.Where(d => d.Source != null && d.Source.OriginalString.StartsWith(@"Localization/lang.")).FirstOrDefault();
                    if (oldLangDict != null)
                    {
                        int index = Application.Current.Resources.MergedDictionaries.IndexOf(oldLangDict);
                        Application.Current.Resources.MergedDictionaries.Remove(oldLangDict);
                        Application.Current.Resources.MergedDictionaries.Insert(index, ResDict);
                    }
                    else
                    {
                        if (Application.Current.Resources.MergedDictionaries.IndexOf(ResDict) < 0)
                        {
                            Application.Current.Resources.MergedDictionaries.Add(ResDict);
                        }
                    }
                    if (LanguageChanged != null)
                    {
                        // Subscribers receive Application.Current as the sender.
                        LanguageChanged(Application.Current, new EventArgs());
                    }
                }
                catch (Exception ex)
                {
                    // Failures are appended to TalnoNorError.log beside the executable instead of
                    // being thrown to the caller.
                    string log = $"{DateTime.Now} - Ошибка при изменении локализации: {ex.Message}|{ex.StackTrace}" + Environment.NewLine;
                    try
                    {
                        System.IO.File.AppendAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), log);
                    }
                    catch (Exception) { }
                }
            }
        }
        public static string GetLocalizedString(string resourceName)
        {
            string localizedString = null;
            try
            {
                // Lookups read ResDict directly, not the application resources.
                localizedString = ResDict[resourceName] as string;
            }
            catch (Exception) { }
            // A missing key or a non-string value gives #NOSTRING. Otherwise, literal backslash-n
            // pairs in the resource text become real line breaks, so A\nB comes back on two lines.
            return localizedString == null ? "#NOSTRING" : localizedString.Replace(@"\n", Environment.NewLine);
        }
    }
}
