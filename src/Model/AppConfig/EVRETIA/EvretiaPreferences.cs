/*
 * Maps an XML settings document onto plain classes for System.Xml.Serialization. The root element
 * is protocol, which carries version and name attributes and one application element, and the
 * application element nests the section classes defined below. Every leaf value, numbers and flags
 * included, is kept as a string, so the text is held exactly as written and any parsing or range
 * checking falls to the code that uses these objects. When the XML has no element for a property,
 * that property is left null, so readers must check each level before going deeper.
 */
using System.Xml.Serialization;

namespace TalnoNor.Model.AppConfig.EVRETIA
{
    /// <summary>
    /// XmlRoot takes effect only when this class is the type handed to the serializer. The other
    /// classes here are reached through properties, so the XmlElement name on the property decides
    /// their tag and their own XmlRoot is not consulted.
    /// </summary>
    [XmlRoot(ElementName = "protocol")]

    public class EvretiaPreferences
    {
        /// <summary>
        /// Inside this namespace the name Application resolves to the class declared further down
        /// this file, ahead of any imported type with the same name.
        /// </summary>
        [XmlElement(ElementName = "application")]
        public Application Application { get; set; }
        /// <summary>
        /// Version and Name are attributes on the protocol tag, not child elements.
        /// </summary>
        [XmlAttribute(AttributeName = "version")]
        public string Version { get; set; }
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }
    }
    [XmlRoot(ElementName = "localization_manager")]
    public class Localization_manager
    {
        [XmlElement(ElementName = "current_localization")]
        public string Current_localization { get; set; }
    }

    [XmlRoot(ElementName = "game")]
    public class Game
    {
        [XmlElement(ElementName = "working_dir")]
        public string Working_dir { get; set; }
    }

    [XmlRoot(ElementName = "games")]
    public class Games
    {
        /// <summary>
        /// XmlElement on a list makes each game a repeated child placed directly under games, with
        /// no extra wrapper element; when serializing, an empty list writes no game elements.
        /// </summary>
        [XmlElement(ElementName = "game")]
        public System.Collections.Generic.List<Game> Game { get; set; }
    }

    [XmlRoot(ElementName = "accepted_licenses")]
    public class Accepted_licenses
    {
        /// <summary>
        /// Same flat-list pattern: each accepted license is its own value element directly inside
        /// accepted_licenses.
        /// </summary>
        [XmlElement(ElementName = "value")]
        public System.Collections.Generic.List<string> Value { get; set; }
    }

    [XmlRoot(ElementName = "selectedGames")]
    public class SelectedGames
    {
        /// <summary>
        /// ElementName fixes the tag, so renaming these properties would not change which XML
        /// elements they read or write.
        /// </summary>
        [XmlElement(ElementName = "WOWP")]
        public string WOWP { get; set; }
        [XmlElement(ElementName = "WOWS")]
        public string WOWS { get; set; }
    }

    [XmlRoot(ElementName = "games_manager")]
    public class Games_manager
    {
        [XmlElement(ElementName = "games")]
        public Games Games { get; set; }
        [XmlElement(ElementName = "accepted_licenses")]
        public Accepted_licenses Accepted_licenses { get; set; }
        [XmlElement(ElementName = "default_install_path")]
        public string Default_install_path { get; set; }
        /// <summary>
        /// Flags and intervals in this section are raw text: for example, an element holding 24
        /// gives the string "24", and some caller must convert it before treating it as a number.
        /// </summary>
        [XmlElement(ElementName = "keep_up_to_date")]
        public string Keep_up_to_date { get; set; }
        [XmlElement(ElementName = "game_update_interval")]
        public string Game_update_interval { get; set; }
        [XmlElement(ElementName = "content_update_interval")]
        public string Content_update_interval { get; set; }
        [XmlElement(ElementName = "start_auto_import")]
        public string Start_auto_import { get; set; }
        [XmlElement(ElementName = "current_game")]
        public string Current_game { get; set; }
        [XmlElement(ElementName = "selectedGames")]
        public SelectedGames SelectedGames { get; set; }
        [XmlElement(ElementName = "update_check_threshold")]
        public string Update_check_threshold { get; set; }
    }

    [XmlRoot(ElementName = "download_manager")]
    public class Download_manager
    {
        [XmlElement(ElementName = "download_speed_limit")]
        public string Download_speed_limit { get; set; }
        [XmlElement(ElementName = "upload_speed_limit")]
        public string Upload_speed_limit { get; set; }
        [XmlElement(ElementName = "incoming_connections_port")]
        public string Incoming_connections_port { get; set; }
    }

    [XmlRoot(ElementName = "upcoming_updates")]
    public class Upcoming_updates
    {
        [XmlElement(ElementName = "enabled")]
        public string Enabled { get; set; }
        [XmlElement(ElementName = "download_speed_limit")]
        public string Download_speed_limit { get; set; }
    }

    [XmlRoot(ElementName = "packages_manager")]
    public class Packages_manager
    {
        /// <summary>
        /// These four tuning values are strings, and nothing here checks that they are numeric.
        /// </summary>
        [XmlElement(ElementName = "dbg_patch_unpacking_writes_before_delay")]
        public string Dbg_patch_unpacking_writes_before_delay { get; set; }
        [XmlElement(ElementName = "dbg_patch_unpacking_write_delay_length")]
        public string Dbg_patch_unpacking_write_delay_length { get; set; }
        [XmlElement(ElementName = "dbg_patch_unpacking_idle_writes_before_delay")]
        public string Dbg_patch_unpacking_idle_writes_before_delay { get; set; }
        [XmlElement(ElementName = "dbg_patch_unpacking_idle_write_delay_length")]
        public string Dbg_patch_unpacking_idle_write_delay_length { get; set; }
    }

    [XmlRoot(ElementName = "main_window")]
    public class Main_window
    {
        /// <summary>
        /// Window geometry is also text, so a value such as 100.5 or an empty element is accepted
        /// as it is and must be validated before use.
        /// </summary>
        [XmlElement(ElementName = "left")]
        public string Left { get; set; }
        [XmlElement(ElementName = "top")]
        public string Top { get; set; }
        [XmlElement(ElementName = "width")]
        public string Width { get; set; }
        [XmlElement(ElementName = "height")]
        public string Height { get; set; }
        [XmlElement(ElementName = "maximized")]
        public string Maximized { get; set; }
    }

    [XmlRoot(ElementName = "user_interface")]
    public class User_interface
    {
        [XmlElement(ElementName = "disable_bg_mode_notification")]
        public string Disable_bg_mode_notification { get; set; }
        [XmlElement(ElementName = "disable_tooltip_divergence_languages")]
        public string Disable_tooltip_divergence_languages { get; set; }
        [XmlElement(ElementName = "main_window")]
        public Main_window Main_window { get; set; }
    }

    [XmlRoot(ElementName = "application")]
    public class Application
    {
        [XmlElement(ElementName = "autorun_evretia")]
        public string Autorun_evretia { get; set; }
        [XmlElement(ElementName = "max_fs_operation_retries")]
        public string Max_fs_operation_retries { get; set; }
        [XmlElement(ElementName = "fs_operation_retry_timeout")]
        public string Fs_operation_retry_timeout { get; set; }
        [XmlElement(ElementName = "max_net_operation_retries")]
        public string Max_net_operation_retries { get; set; }
        [XmlElement(ElementName = "net_operation_retry_timeout")]
        public string Net_operation_retry_timeout { get; set; }
        [XmlElement(ElementName = "max_unpacking_threads_ssd")]
        public string Max_unpacking_threads_ssd { get; set; }
        [XmlElement(ElementName = "max_unpacking_threads_hdd")]
        public string Max_unpacking_threads_hdd { get; set; }
        [XmlElement(ElementName = "user_info_stat_event_send_interval")]
        public string User_info_stat_event_send_interval { get; set; }
        [XmlElement(ElementName = "localization_manager")]
        public Localization_manager Localization_manager { get; set; }
        [XmlElement(ElementName = "games_manager")]
        public Games_manager Games_manager { get; set; }
        [XmlElement(ElementName = "download_manager")]
        public Download_manager Download_manager { get; set; }
        [XmlElement(ElementName = "upcoming_updates")]
        public Upcoming_updates Upcoming_updates { get; set; }
        [XmlElement(ElementName = "packages_manager")]
        public Packages_manager Packages_manager { get; set; }
        [XmlElement(ElementName = "user_interface")]
        public User_interface User_interface { get; set; }
    }
}
