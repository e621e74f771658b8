/*
 * Turns the saved settings into the window's starting state through one method of the MainWindow
 * partial class. Data flows from the file at TalnoNorConfigFilePath through the XML deserializer
 * into the TalnoNorConfig member. From that object it then reaches the language selector and the
 * Tag values of the link text boxes. The config object and the named controls are shared with the
 * rest of the window, and this method both reads and rewrites them. The steps must stay in this
 * order: the fallback block makes sure TalnoNorConfig is not null before the language and region
 * steps read its members.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using System.Xml.Serialization;
using TalnoNor.Model;
using TalnoNor.Model.AppConfig;
using TalnoNor.Localization;
using System.Globalization;
using System.Net.NetworkInformation;
using TalnoNor.Manager;


namespace TalnoNor
{
    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>



    public partial class MainWindow : Window
    {
        /// <summary>
        /// Reads the XML settings, fills in defaults for whatever is missing, then applies the
        /// interface language and the regional links. Everything sits in one try block. An
        /// exception at any step skips all later steps. For example, if the file can't be read,
        /// neither the language nor any link Tag is set on this call. XML that does not
        /// deserialize reads as null, so the defaults below apply.
        /// </summary>
        private void GetConfigAndUsefulLinks()
        {
            try
            {
                // File.Exists returns false, without throwing, for a path that is null, empty,
                // malformed or not accessible to the process, so each of those cases takes the
                // missing-file branch rather than the catch block. In that branch TalnoNorConfig
                // is not assigned at all, so a value left by an earlier call survives and may skip
                // the defaults below.
                if (File.Exists(TalnoNorConfigFilePath))
                {
                    // If the file disappears between the Exists check and the read, the exception
                    // goes to the catch block and TalnoNorConfig keeps whatever value it held
                    // before this call. XML that does not deserialize gives null.
                    TalnoNorConfig = TalnoNor.Manager.Serialize.DeserializeFromXmlString<TalnoNorConfig>(File.ReadAllText(TalnoNorConfigFilePath));
                }
                else
                {
                    // The inner try keeps a failed log write from reaching the outer catch.
                    // Without it, an unwritable log would jump past the fallback, language and
                    // region steps, leaving a missing file with no defaults and no links.
                    try
                    {
                        // The log sits in the application base directory, and AppendAllText
                        // creates the file when it does not exist yet. The configured path is
                        // formatted into the message through the {0} placeholder.
                        File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("Файл конфигурации {0} не найден", TalnoNorConfigFilePath));
                    }
                    catch (Exception) { }
                }

                #region Default config fallback
                // A null here has two sources: the deserializer could not read the file's content,
                // or the file was missing and nothing had assigned TalnoNorConfig before. Only
                // then is a fresh object built. A config that deserialized, even with empty
                // fields, skips this block and keeps its own values.
                if (TalnoNorConfig == null)
                {
                    // Only Lang and Region are set here. Every other property keeps what the
                    // TalnoNorConfig constructor gives it, UsefulLinks among them, and the next
                    // check fills that one if it is still null.
                    TalnoNorConfig = new TalnoNorConfig();
                    TalnoNorConfig.Lang = "ru";
                    // Region RU pairs with the default language ru, so a fresh config picks the
                    // ru-RU culture and the RU branch of the region switch further down.
                    TalnoNorConfig.Region = TalnoNorRegion.RU;
                }
                // The default lists are built only when the whole UsefulLinks object is absent. A
                // file that has UsefulLinks but lacks one of its lists, for example Links_NET,
                // keeps that list as the deserializer left it, and no default is merged in. When
                // this block does run, it fills all nine lists: PC, WOT, WOWS, WOWP, TWA, CLBR,
                // WOTBlitz, NET and REP.
                if (TalnoNorConfig.UsefulLinks == null)
                {
                    // Every list below gets its own new ObservableCollection before Add is called
                    // on it. None of the Add calls depends on the UsefulLinks constructor having
                    // created a list.
                    TalnoNorConfig.UsefulLinks = new UsefulLinks();
                    #region PC
                    // ObservableCollection raises collection-change notifications that WPF
                    // bindings listen to, so items added to these lists later reach any control
                    // bound to them. Each Link pairs a target in Adress with a caption in
                    // LinkText, and the list keeps insertion order, so Links_PC ends up with
                    // sixteen entries in the order written here.
                    TalnoNorConfig.UsefulLinks.Links_PC = new System.Collections.ObjectModel.ObservableCollection<Link>();
                    TalnoNorConfig.UsefulLinks.Links_PC.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/145", LinkText = "Обновление драйвера Nvidia" });
                    TalnoNorConfig.UsefulLinks.Links_PC.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/142", LinkText = "Обновление драйвера ATI/AMD" });
                    TalnoNorConfig.UsefulLinks.Links_PC.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/68", LinkText = "Сброс настрок драйверов видеокарты" });
                    TalnoNorConfig.UsefulLinks.Links_PC.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/939", LinkText = "Советы по оптимизации работы ПК" });
                    TalnoNorConfig.UsefulLinks.Links_PC.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/1013", LinkText = "Как проверить процессор на перегрев программой Core Temp?" });
                    TalnoNorConfig.UsefulLinks.Links_PC.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/153", LinkText = "Как проверить видеокарту на перегрев?" });
                    TalnoNorConfig.UsefulLinks.Links_PC.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/222", LinkText = "Как переключиться на более производительную видеокарту AMD, если их две?" });
                    TalnoNorConfig.UsefulLinks.Links_PC.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/1015", LinkText = "Как переключиться на более производительную видеокарту NVIDIA, если их две?" });
                    TalnoNorConfig.UsefulLinks.Links_PC.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/952", LinkText = "Режимы электропитания. «Высокая производительность»" });
                    TalnoNorConfig.UsefulLinks.Links_PC.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/156", LinkText = "Как создать отчёт программы AIDA64?" });
                    TalnoNorConfig.UsefulLinks.Links_PC.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/158", LinkText = "Как протестировать оперативную память в Windows 7, Windows 8, Windows Vista?" });
                    TalnoNorConfig.UsefulLinks.Links_PC.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/403", LinkText = "Недостаточно места на диске (использование утилиты «Очистка диска» (Сleanmgr))" });
                    TalnoNorConfig.UsefulLinks.Links_PC.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/2", LinkText = "Что такое инструмент DxDiag и где его взять?" });
                    TalnoNorConfig.UsefulLinks.Links_PC.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/532", LinkText = "Как установить DirectX?" });
                    TalnoNorConfig.UsefulLinks.Links_PC.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/681", LinkText = "Файл подкачки в Windows" });
                    TalnoNorConfig.UsefulLinks.Links_PC.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/348", LinkText = "Как добавить клиент игры в список исключений антивируса?" });
                    #endregion
                    #region WOT
                    // The default captions are fixed Russian strings, and every default address
                    // uses the same host as the RU region's links. Nothing in this method rewrites
                    // these Link objects when the language or region chosen below differs.
                    TalnoNorConfig.UsefulLinks.Links_WOT = new System.Collections.ObjectModel.ObservableCollection<Link>();
                    TalnoNorConfig.UsefulLinks.Links_WOT.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/23", LinkText = "Игра World of Tanks не запускается?" });
                    TalnoNorConfig.UsefulLinks.Links_WOT.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/596", LinkText = "Проблемы с лончером World of Tanks, которые можно решить самостоятельно" });
                    TalnoNorConfig.UsefulLinks.Links_WOT.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/292", LinkText = "Что делать, если не получается загрузить обновление через лончер?" });
                    TalnoNorConfig.UsefulLinks.Links_WOT.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/59", LinkText = "Как решить проблему «DirectX hardware acceleration is not available or is turned off»?" });
                    TalnoNorConfig.UsefulLinks.Links_WOT.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/191", LinkText = "Как переустановить клиент World of Tanks?" });
                    TalnoNorConfig.UsefulLinks.Links_WOT.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/203", LinkText = "Как установить World of Tanks?" });
                    TalnoNorConfig.UsefulLinks.Links_WOT.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/802", LinkText = "Проблемы в работе голосового чата в World of Tanks?" });
                    TalnoNorConfig.UsefulLinks.Links_WOT.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/34", LinkText = "Как настроить голосовую связь в World of Tanks?" });
                    TalnoNorConfig.UsefulLinks.Links_WOT.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/713", LinkText = "Решение проблем, вызвавших переустановку либо удаление клиента игры World of Tanks" });
                    TalnoNorConfig.UsefulLinks.Links_WOT.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/954", LinkText = "Не удалось соединиться с сервисом обновлений?" });
                    TalnoNorConfig.UsefulLinks.Links_WOT.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/185", LinkText = "Возникает ошибка «Отсутствует d3dx10_43.dll»" });
                    TalnoNorConfig.UsefulLinks.Links_WOT.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/830", LinkText = "Почему понизился показатель FPS" });
                    TalnoNorConfig.UsefulLinks.Links_WOT.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/5", LinkText = "Как настроить драйверы видеокарты NVIDIA?" });
                    #endregion
                    #region WOWS
                    TalnoNorConfig.UsefulLinks.Links_WOWS = new System.Collections.ObjectModel.ObservableCollection<Link>();
                    TalnoNorConfig.UsefulLinks.Links_WOWS.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/1048", LinkText = "Решение технических проблем в World of Warships (версия 0.6.3.1 и выше)" });
                    TalnoNorConfig.UsefulLinks.Links_WOWS.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/1050", LinkText = "Ошибка нехватки памяти и возможные способы её устранения" });
                    TalnoNorConfig.UsefulLinks.Links_WOWS.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/595", LinkText = "Каковы системные требования для World of Warships?" });
                    TalnoNorConfig.UsefulLinks.Links_WOWS.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/715", LinkText = "Решение проблем, вызвавших переустановку либо удаление клиента игры World of Warships" });
                    TalnoNorConfig.UsefulLinks.Links_WOWS.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/840", LinkText = "Низкое качество текстур в World of Warships" });
                    TalnoNorConfig.UsefulLinks.Links_WOWS.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/958", LinkText = "Как решить проблемы, связанные с модами в World of Warships?" });
                    TalnoNorConfig.UsefulLinks.Links_WOWS.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/694", LinkText = "Проблемы с лончером World of Warships, которые можно решить самостоятельно" });
                    TalnoNorConfig.UsefulLinks.Links_WOWS.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/540", LinkText = "Как отключить CrossFireX для клиента игры?" });
                    TalnoNorConfig.UsefulLinks.Links_WOWS.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/594", LinkText = "Как отключить Dual Graphics для World of Warships?" });
                    TalnoNorConfig.UsefulLinks.Links_WOWS.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/591", LinkText = "Как установить и удалить клиент игры World of Warships?" });
                    #endregion
                    #region WOWP
                    // Captions are not unique keys. The hardware-acceleration caption appears in
                    // Links_WOT and in Links_WOWP, each time with a different article number.
                    TalnoNorConfig.UsefulLinks.Links_WOWP = new System.Collections.ObjectModel.ObservableCollection<Link>();
                    TalnoNorConfig.UsefulLinks.Links_WOWP.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/841", LinkText = "Низкий FPS в World of Warplanes" });
                    TalnoNorConfig.UsefulLinks.Links_WOWP.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/842", LinkText = "Критическая ошибка Out of Memory" });
                    TalnoNorConfig.UsefulLinks.Links_WOWP.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/714", LinkText = "Решение проблем, вызвавших переустановку либо удаление клиента игры World of Warplanes" });
                    TalnoNorConfig.UsefulLinks.Links_WOWP.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/201", LinkText = "Каковы системные требования World of Warplanes?" });
                    TalnoNorConfig.UsefulLinks.Links_WOWP.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/189", LinkText = "Как настроить голосовую связь в World of Warplanes?" });
                    TalnoNorConfig.UsefulLinks.Links_WOWP.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/60", LinkText = "Как решить проблему «DirectX hardware acceleration is not available or is turned off»?" });
                    TalnoNorConfig.UsefulLinks.Links_WOWP.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/312", LinkText = "Где и как можно скачать игру World of Warplanes?" });
                    TalnoNorConfig.UsefulLinks.Links_WOWP.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/311", LinkText = "Как настроить джойстик в игре?" });
                    TalnoNorConfig.UsefulLinks.Links_WOWP.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/211", LinkText = "Как переустановить клиент игры World of Warplanes?" });
                    TalnoNorConfig.UsefulLinks.Links_WOWP.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/356", LinkText = "Как установить/обновить клиент World of Warplanes?" });
                    TalnoNorConfig.UsefulLinks.Links_WOWP.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/803", LinkText = "Проблемы в работе голосового чата в World of Warplanes?" });
                    TalnoNorConfig.UsefulLinks.Links_WOWP.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/539", LinkText = "Как отключить CrossFireX для клиента игры?" });
                    TalnoNorConfig.UsefulLinks.Links_WOWP.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/328", LinkText = "Проблемы при обновлении World of Warplanes" });
                    TalnoNorConfig.UsefulLinks.Links_WOWP.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/134", LinkText = "Почему высокий пинг и «лаги» в World of Warplanes?" });
                    #endregion
                    #region TWA
                    // Links_TWA, Links_CLBR and Links_WOTBlitz each start with one entry, the same
                    // article that also ends Links_PC's optimisation tips. Each Add creates its
                    // own Link instance, so editing the entry in one list leaves its copies in the
                    // other lists unchanged.
                    TalnoNorConfig.UsefulLinks.Links_TWA = new System.Collections.ObjectModel.ObservableCollection<Link>();
                    TalnoNorConfig.UsefulLinks.Links_TWA.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/939", LinkText = "Советы по оптимизации работы ПК" });
                    #endregion
                    #region CLBR
                    TalnoNorConfig.UsefulLinks.Links_CLBR = new System.Collections.ObjectModel.ObservableCollection<Link>();
                    TalnoNorConfig.UsefulLinks.Links_CLBR.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/939", LinkText = "Советы по оптимизации работы ПК" });
                    #endregion
                    #region WOTBlitz
                    TalnoNorConfig.UsefulLinks.Links_WOTBlitz = new System.Collections.ObjectModel.ObservableCollection<Link>();// WOTBlitz
                    TalnoNorConfig.UsefulLinks.Links_WOTBlitz.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/939", LinkText = "Советы по оптимизации работы ПК" });
                    #endregion
                    #region NET
                    // Links_NET gathers fourteen connection entries across several areas. The
                    // update-service article here also sits in Links_WOT, again as a separate
                    // Link.
                    TalnoNorConfig.UsefulLinks.Links_NET = new System.Collections.ObjectModel.ObservableCollection<Link>();
                    TalnoNorConfig.UsefulLinks.Links_NET.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/1061", LinkText = "Диагностика сетевого соединения с помощью TalnoNor" });
                    TalnoNorConfig.UsefulLinks.Links_NET.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/667", LinkText = "Проблемы с соединением в World of Tanks" });
                    TalnoNorConfig.UsefulLinks.Links_NET.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/566", LinkText = "Диагностика причин плохого соединения с серверами World of Warships" });
                    TalnoNorConfig.UsefulLinks.Links_NET.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/954", LinkText = "Не удалось соединиться с сервисом обновлений?" });
                    TalnoNorConfig.UsefulLinks.Links_NET.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/564", LinkText = "Диагностика причин плохого соединения с серверами" });
                    TalnoNorConfig.UsefulLinks.Links_NET.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/764", LinkText = "Как установить и настроить PingPlotter?" });
                    TalnoNorConfig.UsefulLinks.Links_NET.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/137", LinkText = "Как диагностировать сетевые задержки (WinMTR)?" });
                    TalnoNorConfig.UsefulLinks.Links_NET.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/951", LinkText = "Как открыть порты в брандмауэре Windows?" });
                    TalnoNorConfig.UsefulLinks.Links_NET.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/133", LinkText = "Почему высокий пинг и «лаги» в World of Tanks?" });
                    TalnoNorConfig.UsefulLinks.Links_NET.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/135", LinkText = "Почему высокий пинг и «лаги» в World of Warships?" });
                    TalnoNorConfig.UsefulLinks.Links_NET.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/517", LinkText = "Проблемы при игре через мобильный интернет или 3G/4G-модем?" });
                    TalnoNorConfig.UsefulLinks.Links_NET.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/666", LinkText = "Проблемы с соединением в World of Warships?" });
                    TalnoNorConfig.UsefulLinks.Links_NET.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/665", LinkText = "Проблемы с соединением в World of Warplanes" });
                    TalnoNorConfig.UsefulLinks.Links_NET.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/838", LinkText = "Технические особенности работы мобильного интернета и 3G/4G-модемов" });
                    #endregion
                    #region REP
                    // Links_REP closes the defaults with four entries about support requests. It
                    // is the last list built, so an exception while building it would leave the
                    // earlier lists filled but skip the language and region steps.
                    TalnoNorConfig.UsefulLinks.Links_REP = new System.Collections.ObjectModel.ObservableCollection<Link>();
                    TalnoNorConfig.UsefulLinks.Links_REP.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/294", LinkText = "Какие бывают статусы заявок?" });
                    TalnoNorConfig.UsefulLinks.Links_REP.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/16", LinkText = "Как отправить заявку в Центр поддержки пользователей?" });
                    TalnoNorConfig.UsefulLinks.Links_REP.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/209", LinkText = "Как прикрепить файл к заявке в Центр поддержки?" });
                    TalnoNorConfig.UsefulLinks.Links_REP.Add(new Link() { Adress = "https://ru.gameportal.example/support/kb/articles/835", LinkText = "Правила Центра поддержки пользователей" });
                    #endregion
                }
                #endregion
                #region CheckLanguageConfig
                // Lang is compared with ==, an ordinal, case-sensitive string match, so only the
                // exact codes ru, en and zh_cn select a language. For example, a file with Lang
                // set to RU or en-US falls through to the final else and has Lang rewritten to ru.
                if (!string.IsNullOrEmpty(TalnoNorConfig.Lang) && TalnoNorConfig.Lang == "ru")
                {
                    // The code ru maps to the full culture ru-RU. A new CultureInfo is handed to
                    // LocalizationManager on each call, and the combo box is then pointed at the
                    // matching item.
                    LocalizationManager.Language = new CultureInfo("ru-RU");
                    // Setting SelectedItem to an item other than the current selection raises the
                    // combo box's SelectionChanged event, so any handler attached to it runs
                    // during this load.
                    ComboBoxLangChange.SelectedItem = ComboBoxItemRussianLang;
                }
                else if (!string.IsNullOrEmpty(TalnoNorConfig.Lang) && TalnoNorConfig.Lang == "en")
                {
                    // The short code en maps to the British culture en-GB rather than en-US.
                    LocalizationManager.Language = new CultureInfo("en-GB");
                    ComboBoxLangChange.SelectedItem = ComboBoxItemEnglishLang;
                }
                else if (!string.IsNullOrEmpty(TalnoNorConfig.Lang) && TalnoNorConfig.Lang == "zh_cn")
                {
                    // The config code uses an underscore, zh_cn, while the culture name uses a
                    // hyphen, zh-CN. A file that holds zh-CN would not match this test and would
                    // fall back to Russian.
                    LocalizationManager.Language = new CultureInfo("zh-CN");
                    ComboBoxLangChange.SelectedItem = ComboBoxItemZhCnLang;
                }
                else
                {
                    // This fallback covers a null, empty or unknown Lang. For example, de sets the
                    // interface culture to ru-RU and selects the Russian combo box item.
                    LocalizationManager.Language = new CultureInfo("ru-RU");
                    ComboBoxLangChange.SelectedItem = ComboBoxItemRussianLang;
                    // Only this branch writes Lang back. Once this step completes, Lang always
                    // holds ru, en or zh_cn.
                    TalnoNorConfig.Lang = "ru";
                }
                #endregion
                #region Change_REGION_Config
                // All four header boxes are made visible before the switch because the CN branch
                // collapses two of them. Without this reset, a later call with another region
                // would keep the wiki and registration boxes hidden. The knowledge-base boxes are
                // not hidden anywhere in this method.
                TextBoxWgNet.Visibility = Visibility.Visible;
                TextBoxWiki.Visibility = Visibility.Visible;
                TextBoxSupport.Visibility = Visibility.Visible;
                TextBoxRegistration.Visibility = Visibility.Visible;

                // Region picks one set of addresses for the link boxes. The default branch,
                // reached by any value not listed, assigns nothing. Each Tag then keeps the value
                // it held before the call, and the four header boxes stay visible from the step
                // above.
                switch (TalnoNorConfig.Region)
                {
                    // Each of the five named branches sets the same thirteen Tags: four header
                    // boxes and nine knowledge-base boxes, one for each area that also has a
                    // UsefulLinks list.
                    case TalnoNorRegion.RU:
                        TextBoxWgNet.Tag = "http://ru.gameportal.example/";
                        TextBoxWiki.Tag = "http://wiki.gameportal.example/ru/Main_Page";
                        TextBoxSupport.Tag = "https://ru.gameportal.example/support/";
                        TextBoxRegistration.Tag = "https://ru.gameportal.example/registration/ru/";
                        // KB..............
                        TextBoxKnownBase_PC.Tag = "https://ru.gameportal.example/support/ru/";
                        TextBoxKnownBase_WOT.Tag = "https://ru.gameportal.example/support/ru/products/wot/";
                        TextBoxKnownBase_WOWS.Tag = "https://ru.gameportal.example/support/ru/products/wows/";
                        TextBoxKnownBase_WOWP.Tag = "https://ru.gameportal.example/support/ru/products/wowp/";
                        TextBoxKnownBase_TWA.Tag = "https://ru.gameportal.example/support/ru/products/twa/";
                        TextBoxKnownBase_CLBR.Tag = "https://ru.gameportal.example/support/ru/products/clbr/";
                        TextBoxKnownBase_WOTBlitz.Tag = "https://ru.gameportal.example/support/ru/products/wotb/";
                        TextBoxKnownBase_NET.Tag = "https://ru.gameportal.example/support/ru/";
                        TextBoxKnownBase_REP.Tag = "https://ru.gameportal.example/support/ru/";
                        break;
                    // For EU, NA and ASIA most Tags follow the RU layout with that region's host
                    // and the en path segment. All three share the same English wiki page for the
                    // header wiki link.
                    case TalnoNorRegion.EU:
                        TextBoxWgNet.Tag = "http://eu.gameportal.example/";
                        TextBoxWiki.Tag = "http://wiki.gameportal.example/en/Main_Page";
                        TextBoxSupport.Tag = "https://eu.gameportal.example/support/";
                        TextBoxRegistration.Tag = "https://eu.gameportal.example/registration/en/";
                        // KB..............
                        TextBoxKnownBase_PC.Tag = "https://eu.gameportal.example/support/en/";
                        TextBoxKnownBase_WOT.Tag = "https://eu.gameportal.example/support/en/products/wot/";
                        TextBoxKnownBase_WOWS.Tag = "https://eu.gameportal.example/support/en/products/wows/";
                        TextBoxKnownBase_WOWP.Tag = "https://eu.gameportal.example/support/en/products/wowp/";
                        TextBoxKnownBase_TWA.Tag = "https://eu.gameportal.example/support/en/products/twa/";
                        TextBoxKnownBase_CLBR.Tag = "https://ru.gameportal.example/support/ru/products/clbr/";
                        TextBoxKnownBase_WOTBlitz.Tag = "https://eu.gameportal.example/support/en/products/wotb/";
                        TextBoxKnownBase_NET.Tag = "https://eu.gameportal.example/support/en/";
                        TextBoxKnownBase_REP.Tag = "https://eu.gameportal.example/support/en/";
                        break;
                    case TalnoNorRegion.NA:
                        TextBoxWgNet.Tag = "http://na.gameportal.example/";
                        TextBoxWiki.Tag = "http://wiki.gameportal.example/en/Main_Page";
                        TextBoxSupport.Tag = "https://na.gameportal.example/support/";
                        TextBoxRegistration.Tag = "https://na.gameportal.example/registration/en/";
                        // KB..............
                        TextBoxKnownBase_PC.Tag = "https://na.gameportal.example/support/en/";
                        TextBoxKnownBase_WOT.Tag = "https://na.gameportal.example/support/en/products/wot/";
                        TextBoxKnownBase_WOWS.Tag = "https://na.gameportal.example/support/en/products/wows/";
                        TextBoxKnownBase_WOWP.Tag = "https://na.gameportal.example/support/en/products/wowp/";
                        TextBoxKnownBase_TWA.Tag = "https://na.gameportal.example/support/en/products/twa/";
                        TextBoxKnownBase_CLBR.Tag = "https://ru.gameportal.example/support/ru/products/clbr/";
                        TextBoxKnownBase_WOTBlitz.Tag = "https://na.gameportal.example/support/en/products/wotb/";
                        TextBoxKnownBase_NET.Tag = "https://na.gameportal.example/support/en/";
                        TextBoxKnownBase_REP.Tag = "https://na.gameportal.example/support/en/";
                        break;
                    case TalnoNorRegion.ASIA:
                        TextBoxWgNet.Tag = "http://asia.gameportal.example/";
                        TextBoxWiki.Tag = "http://wiki.gameportal.example/en/Main_Page";
                        TextBoxSupport.Tag = "https://asia.gameportal.example/support/";
                        TextBoxRegistration.Tag = "https://asia.gameportal.example/registration/en/";
                        // KB..............
                        TextBoxKnownBase_PC.Tag = "https://asia.gameportal.example/support/en/";
                        TextBoxKnownBase_WOT.Tag = "https://asia.gameportal.example/support/en/products/wot/";
                        TextBoxKnownBase_WOWS.Tag = "https://asia.gameportal.example/support/en/products/wows/";
                        TextBoxKnownBase_WOWP.Tag = "https://asia.gameportal.example/support/en/";
                        TextBoxKnownBase_TWA.Tag = "https://asia.gameportal.example/support/en/products/twa/";
                        TextBoxKnownBase_CLBR.Tag = "https://ru.gameportal.example/support/ru/products/clbr/";
                        TextBoxKnownBase_WOTBlitz.Tag = "https://asia.gameportal.example/support/en/products/wotb/";
                        TextBoxKnownBase_NET.Tag = "https://asia.gameportal.example/support/en/";
                        TextBoxKnownBase_REP.Tag = "https://asia.gameportal.example/support/en/";
                        break;
                    // CN hides the wiki and registration boxes but still assigns their Tags. The
                    // registration Tag becomes an empty string, and the collapsed wiki box keeps
                    // the English wiki address.
                    case TalnoNorRegion.CN:
                        TextBoxWiki.Visibility = Visibility.Collapsed;
                        TextBoxRegistration.Visibility = Visibility.Collapsed;
                        TextBoxWgNet.Tag = "http://www.partnerportal.example/";
                        TextBoxWiki.Tag = "http://wiki.gameportal.example/en/Main_Page";
                        TextBoxSupport.Tag = "http://kf.partnerportal.example/contact.html";
                        TextBoxRegistration.Tag = "";
                        // KB..............
                        TextBoxKnownBase_PC.Tag = "https://asia.gameportal.example/support/kb/articles/405";
                        TextBoxKnownBase_WOT.Tag = "https://asia.gameportal.example/support/kb/articles/405";
                        TextBoxKnownBase_WOWS.Tag = "https://asia.gameportal.example/support/kb/articles/405";
                        TextBoxKnownBase_WOWP.Tag = "https://asia.gameportal.example/support/kb/articles/405";
                        TextBoxKnownBase_TWA.Tag = "https://asia.gameportal.example/support/kb/articles/405";
                        TextBoxKnownBase_CLBR.Tag = "https://asia.gameportal.example/support/kb/articles/405";
                        TextBoxKnownBase_WOTBlitz.Tag = "https://asia.gameportal.example/support/kb/articles/405";
                        TextBoxKnownBase_NET.Tag = "https://asia.gameportal.example/support/kb/articles/158";
                        TextBoxKnownBase_REP.Tag = "https://asia.gameportal.example/support/kb/articles/405";
                        break;
                    default: break;
                }
                #endregion
            }
            catch (Exception exc)
            {
                // Every exception from the try block ends here. The entry records the local time, the message and the
                // stack trace, ending with a line break. If this append also fails, for example
                // because the base directory is not writable, the entry is skipped.
                try
                {
                    // DateTime.Now.ToString() formats with the current thread culture, so the
                    // layout of the time stamp depends on the machine's regional settings. The
                    // exception message and the stack trace are joined with a vertical bar.
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), String.Format("{0} - Ошибка при чтении файла конфигурации TalnoNor: {1}" + Environment.NewLine, DateTime.Now.ToString(), exc.Message + "|" + exc.StackTrace));
                }
                catch (Exception) { }
            }
        }

    }
}
