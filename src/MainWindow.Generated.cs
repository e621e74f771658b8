namespace TalnoNor {


    /// <summary>
    /// The part of MainWindow's generated code that MainWindow.Designer.cs, the live connector, does
    /// not hold: the fields of the named elements, InitializeComponent and the connector of the
    /// events set inside templates and styles. Written as the markup compiler writes it.
    /// </summary>
    public partial class MainWindow {

        internal System.Windows.Controls.Grid MainGrid;

        internal System.Windows.Controls.Border BorderForTabControlWithGames;

        internal TalnoNor.Controls.ScrollableTabControl TabControlWithGames;

        internal System.Windows.Controls.TabItem TabItemComp;

        internal System.Windows.Controls.Grid GridComp;

        internal System.Windows.Controls.TextBlock textBlockComp;

        internal System.Windows.Controls.Grid GridSettings_PC;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonSettings_PC;

        internal System.Windows.Controls.Expander ExpanderSettings_PC;

        internal System.Windows.Controls.Grid GridLinks_PC;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonLinks_PC;

        internal System.Windows.Controls.Expander ExpanderLinks_PC;

        internal System.Windows.Controls.StackPanel StackPanelLinks_PC;

        internal System.Windows.Controls.TextBox TextBoxKnownBase_PC;

        internal System.Windows.Controls.Border LastBorderLineInLinks_PC;

        internal System.Windows.Controls.ContentControl FB_PC;

        internal System.Windows.Controls.ContentControl Vk_PC;

        internal System.Windows.Controls.ContentControl Twit_PC;

        internal System.Windows.Controls.ContentControl Youtube_PC;

        internal System.Windows.Controls.ContentControl Instagram_PC;

        internal System.Windows.Controls.ContentControl Twitch_PC;

        internal System.Windows.Controls.TextBlock TextBlockSystemParam_PC;

        internal System.Windows.Controls.TextBlock TextBlockOSInfo_PC;

        internal System.Windows.Controls.Grid GridOSVersion_PC;

        internal System.Windows.Controls.TextBlock TextBlockOSName_PC;

        internal System.Windows.Controls.TextBlock TextBlockOSBitInfo_PC;

        internal System.Windows.Controls.Grid GridOSBit_PC;

        internal System.Windows.Controls.TextBlock TextBlockOSBit_PC;

        internal System.Windows.Controls.TextBlock TextBlockProcessorInfo_PC;

        internal System.Windows.Controls.Grid GridProcessor_PC;

        internal System.Windows.Controls.TextBlock TextBlockProcessorName_PC;

        internal System.Windows.Controls.TextBlock TextBlockCpuClock_PC;

        internal System.Windows.Documents.Run RunCpuClockInfo_PC;

        internal System.Windows.Controls.TextBlock TextBlockRAMInfo_PC;

        internal System.Windows.Controls.Grid GridRAM_PC;

        internal System.Windows.Controls.TextBlock TextBlockRAM_PC;

        internal System.Windows.Controls.TextBlock TextBlockVideoDriversInfo_PC;

        internal System.Windows.Controls.ListBox ListBoxVideoCards_PC;

        internal System.Windows.Controls.TextBlock TextBlockDirctXComponents_PC;

        internal System.Windows.Controls.ListBox ListBoxDirectXComponents_PC;

        internal System.Windows.Controls.TextBlock TextBlockVisualCComponents_PC;

        internal System.Windows.Controls.ListBox ListBoxVisualCComponents_PC;

        internal System.Windows.Controls.TextBlock TextBlockGenConformConfig_PC;

        internal System.Windows.Controls.TextBlock TextBlockSensors_PC;

        internal System.Windows.Controls.ListBox ListBoxNews_PC;

        internal System.Windows.Controls.TextBlock TextBlockSensorsInf_PC;

        internal System.Windows.Controls.Grid GridButtonCheckStart_PC;

        internal System.Windows.Controls.Grid GridWithButtonCheckStart_PC;

        internal System.Windows.Controls.Button ButonCheckStart_PC;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonCheckStart_PC;

        internal System.Windows.Controls.Expander ExpanderStartToolTip_PC;

        internal System.Windows.Controls.TextBox TextBoxOpenReport_PC;

        internal System.Windows.Controls.TextBox TextBoxViewReport_PC;

        internal System.Windows.Controls.TextBox TextBoxCheckRestart_PC;

        internal System.Windows.Controls.Grid GridInfoBlock_PC;

        internal System.Windows.Controls.Border BorderInfoBlock_PC;

        internal System.Windows.Shapes.Path PathArrowInfoBlock_PC;

        internal System.Windows.Controls.ContentControl IconInfoBlock_PC;

        internal System.Windows.Controls.TextBlock TextBlockInfoBlock_PC;

        internal System.Windows.Controls.Border BorderLineInfoBlock_PC;

        internal System.Windows.Controls.Button ButtonReportViewInfoBlock_PC;

        internal System.Windows.Controls.Button ButtonRepairInfoBlock_PC;

        internal System.Windows.Controls.Grid GridCheckProgress_PC;

        internal System.Windows.Controls.ProgressBar ProgressBarForCheck_PC;

        internal System.Windows.Controls.TextBlock TextBlockProgressInfo_PC;

        internal System.Windows.Controls.TextBlock TextBlockProgressInfoPercent_PC;

        internal System.Windows.Controls.Button ButtonCheckStop_PC;

        internal System.Windows.Controls.Grid GridPower_PC;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonPowerPlan_PC;

        internal System.Windows.Controls.Expander ExpanderPowerPlan_PC;

        internal System.Windows.Controls.TextBlock TextBoxPowerPlan_PC;

        internal System.Windows.Controls.RadioButton RadioButtonPowerPlan_High;

        internal System.Windows.Controls.RadioButton RadioButtonPowerPlan_Middle;

        internal System.Windows.Controls.RadioButton RadioButtonPowerPlan_Low;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonTempRec_PC;

        internal System.Windows.Controls.TabItem TabItemWot;

        internal System.Windows.Controls.Grid GridWot;

        internal System.Windows.Controls.TextBlock textBlockWot;

        internal System.Windows.Controls.Grid GridSettings_WOT;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonClientInfo_WOT;

        internal System.Windows.Controls.Expander ExpanderClientInfo_WOT;

        internal System.Windows.Controls.ListBox ListBoxClientInfo_WOT;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonSettings_WOT;

        internal System.Windows.Controls.Expander ExpanderSettings_WOT;

        internal System.Windows.Controls.CheckBox CheckBoxEnableDumps_WOT;

        internal System.Windows.Controls.Grid GridLinks_WOT;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonLinks_WOT;

        internal System.Windows.Controls.Expander ExpanderLinks_WOT;

        internal System.Windows.Controls.TextBox TextBoxKnownBase_WOT;

        internal System.Windows.Controls.ContentControl FB_WOT;

        internal System.Windows.Controls.ContentControl Vk_WOT;

        internal System.Windows.Controls.ContentControl Twit_WOT;

        internal System.Windows.Controls.ContentControl Youtube_WOT;

        internal System.Windows.Controls.ContentControl Instagram_WOT;

        internal System.Windows.Controls.ContentControl Twitch_WOT;

        internal System.Windows.Controls.TextBlock TextBlockSystemParam_WOT;

        internal System.Windows.Controls.TextBlock TextBlockOSInfo_WOT;

        internal System.Windows.Controls.Grid GridOSVersion_WOT;

        internal System.Windows.Controls.TextBlock TextBlockOSName_WOT;

        internal System.Windows.Controls.TextBlock TextBlockProcessorInfo_WOT;

        internal System.Windows.Controls.Grid GridProcessor_WOT;

        internal System.Windows.Controls.TextBlock TextBlockProcessorName_WOT;

        internal System.Windows.Controls.TextBlock TextBlockCpuClock_WOT;

        internal System.Windows.Documents.Run RunCpuClockInfo_WOT;

        internal System.Windows.Controls.TextBlock TextBlockRAMInfo_WOT;

        internal System.Windows.Controls.Grid GridRAM_WOT;

        internal System.Windows.Controls.TextBlock TextBlockRAM_WOT;

        internal System.Windows.Controls.TextBlock TextBlockVideoCardsInfo_WOT;

        internal System.Windows.Controls.ListBox ListBoxVideoCards_WOT;

        internal System.Windows.Controls.TextBlock TextBlockGenConformConfig_WOT;

        internal System.Windows.Controls.TextBlock TextBlockClientPahInfo_WOT;

        internal System.Windows.Controls.TextBlock TextBlockClientPah_WOT;

        internal System.Windows.Controls.TextBlock TextBlockClientCheckSettings_WOT;

        internal System.Windows.Controls.CheckBox CheckBoxcheckClient_WOT;

        internal System.Windows.Controls.CheckBox CheckBoxCheckFirewall_WOT;

        internal System.Windows.Controls.CheckBox CheckBoxCheckPathPing_WOT;

        internal System.Windows.Controls.TextBox TextBoxLog_WOT;

        internal System.Windows.Controls.TextBlock TextBlockSensorsInf_WOT;

        internal System.Windows.Controls.Grid GridButtonCheckStart_WOT;

        internal System.Windows.Controls.Grid GridWithButtonCheckStart_WOT;

        internal System.Windows.Controls.Button ButonCheckStart_WOT;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonCheckStart_WOT;

        internal System.Windows.Controls.Expander ExpanderStartToolTip_WOT;

        internal System.Windows.Controls.TextBox TextBoxOpenReport_WOT;

        internal System.Windows.Controls.TextBox TextBoxViewReport_WOT;

        internal System.Windows.Controls.TextBox TextBoxCheckRestart_WOT;

        internal System.Windows.Controls.Grid GridInfoBlock_WOT;

        internal System.Windows.Controls.Border BorderInfoBlock_WOT;

        internal System.Windows.Shapes.Path PathArrowInfoBlock_WOT;

        internal System.Windows.Controls.ContentControl IconInfoBlock_WOT;

        internal System.Windows.Controls.TextBlock TextBlockInfoBlock_WOT;

        internal System.Windows.Documents.Run RunBlockInfoBlock_WOT;

        internal System.Windows.Controls.Border BorderLineInfoBlock_WOT;

        internal System.Windows.Controls.Button ButtonStart_WOT;

        internal System.Windows.Controls.Button ButtonReportViewInfoBlock_WOT;

        internal System.Windows.Controls.Button ButtonRepairInfoBlock_WOT;

        internal System.Windows.Controls.Grid GridCheckProgress_WOT;

        internal System.Windows.Controls.ProgressBar ProgressBarForCheck_WOT;

        internal System.Windows.Controls.TextBlock TextBlockProgressInfo_WOT;

        internal System.Windows.Controls.TextBlock TextBlockProgressInfoPercent_WOT;

        internal System.Windows.Controls.Button ButtonPause_WOT;

        internal System.Windows.Controls.TabItem TabItemWoWs;

        internal System.Windows.Controls.Grid GridWoWs;

        internal System.Windows.Controls.TextBlock textBlockWoWs;

        internal System.Windows.Controls.Grid GridSettings_WOWS;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonClientInfo_WOWS;

        internal System.Windows.Controls.Expander ExpanderClientInfo_WOWS;

        internal System.Windows.Controls.ListBox ListBoxClientInfo_WOWS;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonSettings_WOWS;

        internal System.Windows.Controls.Expander ExpanderSettings_WOWS;

        internal System.Windows.Controls.ComboBox ComboBoxGraphicApi_WOWS;

        internal System.Windows.Controls.ComboBoxItem ComboBoxItemDX9;

        internal System.Windows.Controls.ComboBoxItem ComboBoxItemDX11;

        internal System.Windows.Controls.CheckBox CheckBoxEnableDumps_WOWS;

        internal System.Windows.Controls.Grid GridLinks_WOWS;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonLinks_WOWS;

        internal System.Windows.Controls.Expander ExpanderLinks_WOWS;

        internal System.Windows.Controls.TextBox TextBoxKnownBase_WOWS;

        internal System.Windows.Controls.ContentControl FB_WOWS;

        internal System.Windows.Controls.ContentControl Vk_WOWS;

        internal System.Windows.Controls.ContentControl Twit_WOWS;

        internal System.Windows.Controls.ContentControl Youtube_WOWS;

        internal System.Windows.Controls.ContentControl Instagram_WOWS;

        internal System.Windows.Controls.ContentControl Twitch_WOWS;

        internal System.Windows.Controls.TextBlock TextBlockSystemParam_WOWS;

        internal System.Windows.Controls.TextBlock TextBlockOSInfo_WOWS;

        internal System.Windows.Controls.Grid GridOSVersion_WOWS;

        internal System.Windows.Controls.TextBlock TextBlockOSName_WOWS;

        internal System.Windows.Controls.TextBlock TextBlockProcessorInfo_WOWS;

        internal System.Windows.Controls.Grid GridProcessor_WOWS;

        internal System.Windows.Controls.TextBlock TextBlockProcessorName_WOWS;

        internal System.Windows.Controls.TextBlock TextBlockCpuClock_WOWS;

        internal System.Windows.Documents.Run RunCpuClockInfo_WOWS;

        internal System.Windows.Controls.TextBlock TextBlockRAMInfo_WOWS;

        internal System.Windows.Controls.Grid GridRAM_WOWS;

        internal System.Windows.Controls.TextBlock TextBlockRAM_WOWS;

        internal System.Windows.Controls.TextBlock TextBlockVideoCardsInfo_WOWS;

        internal System.Windows.Controls.ListBox ListBoxVideoCards_WOWS;

        internal System.Windows.Controls.TextBlock TextBlockGenConformConfig_WOWS;

        internal System.Windows.Controls.TextBlock TextBlockClientPahInfo_WOWS;

        internal System.Windows.Controls.TextBlock TextBlockClientPah_WOWS;

        internal System.Windows.Controls.TextBlock TextBlockClientCheckSettings_WOWS;

        internal System.Windows.Controls.CheckBox CheckBoxcheckClient_WOWS;

        internal System.Windows.Controls.CheckBox CheckBoxCheckFirewall_WOWS;

        internal System.Windows.Controls.CheckBox CheckBoxCheckPathPing_WOWS;

        internal System.Windows.Controls.StackPanel StackPanelAdditionInfo_WOWS;

        internal System.Windows.Controls.TextBlock TextBlockAdditionInfo_WOWS;

        internal System.Windows.Controls.TextBlock TextBlockScrinsInfo_WOWS;

        internal System.Windows.Controls.TextBlock TextBlockScrinsCount_WOWS;

        internal System.Windows.Controls.Button ButtonSelectScrins_WOWS;

        internal System.Windows.Controls.TextBlock TextBlockReplaysInfo_WOWS;

        internal System.Windows.Controls.TextBlock TextBlockReplaysCount_WOWS;

        internal System.Windows.Controls.Button ButtonSelectReplays_WOWS;

        internal System.Windows.Controls.TextBox TextBoxLog_WOWS;

        internal System.Windows.Controls.TextBlock TextBlockClientVersion_WOWS;

        internal System.Windows.Controls.Grid GridButtonCheckStart_WOWS;

        internal System.Windows.Controls.Grid GridWithButtonCheckStart_WOWS;

        internal System.Windows.Controls.Button ButonCheckStart_WOWS;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonCheckStart_WOWS;

        internal System.Windows.Controls.Expander ExpanderStartToolTip_WOWS;

        internal System.Windows.Controls.TextBox TextBoxOpenReport_WOWS;

        internal System.Windows.Controls.TextBox TextBoxViewReport_WOWS;

        internal System.Windows.Controls.TextBox TextBoxCheckRestart_WOWS;

        internal System.Windows.Controls.Grid GridInfoBlock_WOWS;

        internal System.Windows.Controls.Border BorderInfoBlock_WOWS;

        internal System.Windows.Shapes.Path PathArrowInfoBlock_WOWS;

        internal System.Windows.Controls.ContentControl IconInfoBlock_WOWS;

        internal System.Windows.Controls.TextBlock TextBlockInfoBlock_WOWS;

        internal System.Windows.Documents.Run RunBlockInfoBlock_WOWS;

        internal System.Windows.Controls.Border BorderLineInfoBlock_WOWS;

        internal System.Windows.Controls.Button ButtonStart_WOWS;

        internal System.Windows.Controls.Button ButtonReportViewInfoBlock_WOWS;

        internal System.Windows.Controls.Button ButtonRepairInfoBlock_WOWS;

        internal System.Windows.Controls.Grid GridCheckProgress_WOWS;

        internal System.Windows.Controls.ProgressBar ProgressBarForCheck_WOWS;

        internal System.Windows.Controls.TextBlock TextBlockProgressInfo_WOWS;

        internal System.Windows.Controls.TextBlock TextBlockProgressInfoPercent_WOWS;

        internal System.Windows.Controls.Button ButtonPause_WOWS;

        internal System.Windows.Controls.TabItem TabItemWoWp;

        internal System.Windows.Controls.Grid GridWoWp;

        internal System.Windows.Controls.TextBlock textBlockWoWp;

        internal System.Windows.Controls.Grid GridSettings_WOWP;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonSettings_WOWP;

        internal System.Windows.Controls.Expander ExpanderSettings_WOWP;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonClientInfo_WOWP;

        internal System.Windows.Controls.Expander ExpanderClientInfo_WOWP;

        internal System.Windows.Controls.ListBox ListBoxClientInfo_WOWP;

        internal System.Windows.Controls.Grid GridLinks_WOWP;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonLinks_WOWP;

        internal System.Windows.Controls.Expander ExpanderLinks_WOWP;

        internal System.Windows.Controls.TextBox TextBoxKnownBase_WOWP;

        internal System.Windows.Controls.ContentControl FB_WOWP;

        internal System.Windows.Controls.ContentControl Vk_WOWP;

        internal System.Windows.Controls.ContentControl Twit_WOWP;

        internal System.Windows.Controls.ContentControl Youtube_WOWP;

        internal System.Windows.Controls.ContentControl Instagram_WOWP;

        internal System.Windows.Controls.ContentControl Twitch_WOWP;

        internal System.Windows.Controls.TextBlock TextBlockSystemParam_WOWP;

        internal System.Windows.Controls.TextBlock TextBlockOSInfo_WOWP;

        internal System.Windows.Controls.Grid GridOSVersion_WOWP;

        internal System.Windows.Controls.TextBlock TextBlockOSName_WOWP;

        internal System.Windows.Controls.TextBlock TextBlockProcessorInfo_WOWP;

        internal System.Windows.Controls.Grid GridProcessor_WOWP;

        internal System.Windows.Controls.TextBlock TextBlockProcessorName_WOWP;

        internal System.Windows.Controls.TextBlock TextBlockCpuClock_WOWP;

        internal System.Windows.Documents.Run RunCpuClockInfo_WOWP;

        internal System.Windows.Controls.TextBlock TextBlockRAMInfo_WOWP;

        internal System.Windows.Controls.Grid GridRAM_WOWP;

        internal System.Windows.Controls.TextBlock TextBlockRAM_WOWP;

        internal System.Windows.Controls.TextBlock TextBlockVideoCardsInfo_WOWP;

        internal System.Windows.Controls.ListBox ListBoxVideoCards_WOWP;

        internal System.Windows.Controls.TextBlock TextBlockGenConformConfig_WOWP;

        internal System.Windows.Controls.TextBlock TextBlockClientPahInfo_WOWP;

        internal System.Windows.Controls.TextBlock TextBlockClientPah_WOWP;

        internal System.Windows.Controls.TextBlock TextBlockClientCheckSettings_WOWP;

        internal System.Windows.Controls.CheckBox CheckBoxcheckClient_WOWP;

        internal System.Windows.Controls.CheckBox CheckBoxCheckFirewall_WOWP;

        internal System.Windows.Controls.CheckBox CheckBoxCheckPathPing_WOWP;

        internal System.Windows.Controls.TextBox TextBoxLog_WOWP;

        internal System.Windows.Controls.TextBlock TextBlockSensorsInf_WOWP;

        internal System.Windows.Controls.Grid GridButtonCheckStart_WOWP;

        internal System.Windows.Controls.Grid GridWithButtonCheckStart_WOWP;

        internal System.Windows.Controls.Button ButonCheckStart_WOWP;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonCheckStart_WOWP;

        internal System.Windows.Controls.Expander ExpanderStartToolTip_WOWP;

        internal System.Windows.Controls.TextBox TextBoxOpenReport_WOWP;

        internal System.Windows.Controls.TextBox TextBoxViewReport_WOWP;

        internal System.Windows.Controls.TextBox TextBoxCheckRestart_WOWP;

        internal System.Windows.Controls.Grid GridInfoBlock_WOWP;

        internal System.Windows.Controls.Border BorderInfoBlock_WOWP;

        internal System.Windows.Shapes.Path PathArrowInfoBlock_WOWP;

        internal System.Windows.Controls.ContentControl IconInfoBlock_WOWP;

        internal System.Windows.Controls.TextBlock TextBlockInfoBlock_WOWP;

        internal System.Windows.Documents.Run RunBlockInfoBlock_WOWP;

        internal System.Windows.Controls.Border BorderLineInfoBlock_WOWP;

        internal System.Windows.Controls.Button ButtonStart_WOWP;

        internal System.Windows.Controls.Button ButtonReportViewInfoBlock_WOWP;

        internal System.Windows.Controls.Button ButtonRepairInfoBlock_WOWP;

        internal System.Windows.Controls.Grid GridCheckProgress_WOWP;

        internal System.Windows.Controls.ProgressBar ProgressBarForCheck_WOWP;

        internal System.Windows.Controls.TextBlock TextBlockProgressInfo_WOWP;

        internal System.Windows.Controls.TextBlock TextBlockProgressInfoPercent_WOWP;

        internal System.Windows.Controls.Button ButtonPause_WOWP;

        internal System.Windows.Controls.TabItem TabItemWOTBlitz;

        internal System.Windows.Controls.Grid GridWOTBlitz;

        internal System.Windows.Controls.TextBlock textBlockWOTBlitz;

        internal System.Windows.Controls.Grid GridSettings_WOTBlitz;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonSettings_WOTBlitz;

        internal System.Windows.Controls.Expander ExpanderSettings_WOTBlitz;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonClientInfo_WOTBlitz;

        internal System.Windows.Controls.Expander ExpanderClientInfo_WOTBlitz;

        internal System.Windows.Controls.ListBox ListBoxClientInfo_WOTBlitz;

        internal System.Windows.Controls.Grid GridLinks_WOTBlitz;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonLinks_WOTBlitz;

        internal System.Windows.Controls.Expander ExpanderLinks_WOTBlitz;

        internal System.Windows.Controls.TextBox TextBoxKnownBase_WOTBlitz;

        internal System.Windows.Controls.ContentControl FB_WOTBlitz;

        internal System.Windows.Controls.ContentControl Vk_WOTBlitz;

        internal System.Windows.Controls.ContentControl Twit_WOTBlitz;

        internal System.Windows.Controls.ContentControl Youtube_WOTBlitz;

        internal System.Windows.Controls.ContentControl Instagram_WOTBlitz;

        internal System.Windows.Controls.ContentControl Twitch_WOTBlitz;

        internal System.Windows.Controls.TextBlock TextBlockSystemParam_WOTBlitz;

        internal System.Windows.Controls.TextBlock TextBlockOSInfo_WOTBlitz;

        internal System.Windows.Controls.Grid GridOSVersion_WOTBlitz;

        internal System.Windows.Controls.TextBlock TextBlockOSName_WOTBlitz;

        internal System.Windows.Controls.TextBlock TextBlockProcessorInfo_WOTBlitz;

        internal System.Windows.Controls.Grid GridProcessor_WOTBlitz;

        internal System.Windows.Controls.TextBlock TextBlockProcessorName_WOTBlitz;

        internal System.Windows.Controls.TextBlock TextBlockCpuClock_WOTBlitz;

        internal System.Windows.Documents.Run RunCpuClockInfo_WOTBlitz;

        internal System.Windows.Controls.TextBlock TextBlockRAMInfo_WOTBlitz;

        internal System.Windows.Controls.Grid GridRAM_WOTBlitz;

        internal System.Windows.Controls.TextBlock TextBlockRAM_WOTBlitz;

        internal System.Windows.Controls.TextBlock TextBlockVideoCardsInfo_WOTBlitz;

        internal System.Windows.Controls.ListBox ListBoxVideoCards_WOTBlitz;

        internal System.Windows.Controls.TextBlock TextBlockGenConformConfig_WOTBlitz;

        internal System.Windows.Controls.TextBlock TextBlockClientPahInfo_WOTBlitz;

        internal System.Windows.Controls.TextBlock TextBlockClientPah_WOTBlitz;

        internal System.Windows.Controls.TextBlock TextBlockClientCheckSettings_WOTBlitz;

        internal System.Windows.Controls.CheckBox CheckBoxcheckClient_WOTBlitz;

        internal System.Windows.Controls.CheckBox CheckBoxCheckFirewall_WOTBlitz;

        internal System.Windows.Controls.CheckBox CheckBoxCheckPathPing_WOTBlitz;

        internal System.Windows.Controls.TextBox TextBoxLog_WOTBlitz;

        internal System.Windows.Controls.TextBlock TextBlockSensorsInf_WOTBlitz;

        internal System.Windows.Controls.Grid GridButtonCheckStart_WOTBlitz;

        internal System.Windows.Controls.Grid GridWithButtonCheckStart_WOTBlitz;

        internal System.Windows.Controls.Button ButonCheckStart_WOTBlitz;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonCheckStart_WOTBlitz;

        internal System.Windows.Controls.Expander ExpanderStartToolTip_WOTBlitz;

        internal System.Windows.Controls.TextBox TextBoxOpenReport_WOTBlitz;

        internal System.Windows.Controls.TextBox TextBoxViewReport_WOTBlitz;

        internal System.Windows.Controls.TextBox TextBoxCheckRestart_WOTBlitz;

        internal System.Windows.Controls.Grid GridInfoBlock_WOTBlitz;

        internal System.Windows.Controls.Border BorderInfoBlock_WOTBlitz;

        internal System.Windows.Shapes.Path PathArrowInfoBlock_WOTBlitz;

        internal System.Windows.Controls.ContentControl IconInfoBlock_WOTBlitz;

        internal System.Windows.Controls.TextBlock TextBlockInfoBlock_WOTBlitz;

        internal System.Windows.Documents.Run RunBlockInfoBlock_WOTBlitz;

        internal System.Windows.Controls.Border BorderLineInfoBlock_WOTBlitz;

        internal System.Windows.Controls.Button ButtonStart_WOTBlitz;

        internal System.Windows.Controls.Button ButtonReportViewInfoBlock_WOTBlitz;

        internal System.Windows.Controls.Button ButtonRepairInfoBlock_WOTBlitz;

        internal System.Windows.Controls.Grid GridCheckProgress_WOTBlitz;

        internal System.Windows.Controls.ProgressBar ProgressBarForCheck_WOTBlitz;

        internal System.Windows.Controls.TextBlock TextBlockProgressInfo_WOTBlitz;

        internal System.Windows.Controls.TextBlock TextBlockProgressInfoPercent_WOTBlitz;

        internal System.Windows.Controls.Button ButtonPause_WOTBlitz;

        internal System.Windows.Controls.TabItem TabItemTWA;

        internal System.Windows.Controls.Grid GridTWA;

        internal System.Windows.Controls.TextBlock textBlockTWA;

        internal System.Windows.Controls.Grid GridSettings_TWA;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonSettings_TWA;

        internal System.Windows.Controls.Expander ExpanderSettings_TWA;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonClientInfo_TWA;

        internal System.Windows.Controls.Expander ExpanderClientInfo_TWA;

        internal System.Windows.Controls.ListBox ListBoxClientInfo_TWA;

        internal System.Windows.Controls.Grid GridLinks_TWA;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonLinks_TWA;

        internal System.Windows.Controls.Expander ExpanderLinks_TWA;

        internal System.Windows.Controls.TextBox TextBoxKnownBase_TWA;

        internal System.Windows.Controls.ContentControl FB_TWA;

        internal System.Windows.Controls.ContentControl Vk_TWA;

        internal System.Windows.Controls.ContentControl Twit_TWA;

        internal System.Windows.Controls.ContentControl Youtube_TWA;

        internal System.Windows.Controls.ContentControl Instagram_TWA;

        internal System.Windows.Controls.ContentControl Twitch_TWA;

        internal System.Windows.Controls.TextBlock TextBlockSystemParam_TWA;

        internal System.Windows.Controls.TextBlock TextBlockOSInfo_TWA;

        internal System.Windows.Controls.Grid GridOSVersion_TWA;

        internal System.Windows.Controls.TextBlock TextBlockOSName_TWA;

        internal System.Windows.Controls.TextBlock TextBlockProcessorInfo_TWA;

        internal System.Windows.Controls.Grid GridProcessor_TWA;

        internal System.Windows.Controls.TextBlock TextBlockProcessorName_TWA;

        internal System.Windows.Controls.TextBlock TextBlockCpuClock_TWA;

        internal System.Windows.Documents.Run RunCpuClockInfo_TWA;

        internal System.Windows.Controls.TextBlock TextBlockRAMInfo_TWA;

        internal System.Windows.Controls.Grid GridRAM_TWA;

        internal System.Windows.Controls.TextBlock TextBlockRAM_TWA;

        internal System.Windows.Controls.TextBlock TextBlockVideoCardsInfo_TWA;

        internal System.Windows.Controls.ListBox ListBoxVideoCards_TWA;

        internal System.Windows.Controls.TextBlock TextBlockGenConformConfig_TWA;

        internal System.Windows.Controls.TextBlock TextBlockClientPahInfo_TWA;

        internal System.Windows.Controls.TextBlock TextBlockClientPah_TWA;

        internal System.Windows.Controls.TextBlock TextBlockClientCheckSettings_TWA;

        internal System.Windows.Controls.CheckBox CheckBoxcheckClient_TWA;

        internal System.Windows.Controls.CheckBox CheckBoxCheckFirewall_TWA;

        internal System.Windows.Controls.CheckBox CheckBoxCheckPathPing_TWA;

        internal System.Windows.Controls.TextBox TextBoxLog_TWA;

        internal System.Windows.Controls.TextBlock TextBlockSensorsInf_TWA;

        internal System.Windows.Controls.Grid GridButtonCheckStart_TWA;

        internal System.Windows.Controls.Grid GridWithButtonCheckStart_TWA;

        internal System.Windows.Controls.Button ButonCheckStart_TWA;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonCheckStart_TWA;

        internal System.Windows.Controls.Expander ExpanderStartToolTip_TWA;

        internal System.Windows.Controls.TextBox TextBoxOpenReport_TWA;

        internal System.Windows.Controls.TextBox TextBoxViewReport_TWA;

        internal System.Windows.Controls.TextBox TextBoxCheckRestart_TWA;

        internal System.Windows.Controls.Grid GridInfoBlock_TWA;

        internal System.Windows.Controls.Border BorderInfoBlock_TWA;

        internal System.Windows.Shapes.Path PathArrowInfoBlock_TWA;

        internal System.Windows.Controls.ContentControl IconInfoBlock_TWA;

        internal System.Windows.Controls.TextBlock TextBlockInfoBlock_TWA;

        internal System.Windows.Documents.Run RunBlockInfoBlock_TWA;

        internal System.Windows.Controls.Border BorderLineInfoBlock_TWA;

        internal System.Windows.Controls.Button ButtonStart_TWA;

        internal System.Windows.Controls.Button ButtonReportViewInfoBlock_TWA;

        internal System.Windows.Controls.Button ButtonRepairInfoBlock_TWA;

        internal System.Windows.Controls.Grid GridCheckProgress_TWA;

        internal System.Windows.Controls.ProgressBar ProgressBarForCheck_TWA;

        internal System.Windows.Controls.TextBlock TextBlockProgressInfo_TWA;

        internal System.Windows.Controls.TextBlock TextBlockProgressInfoPercent_TWA;

        internal System.Windows.Controls.Button ButtonPause_TWA;

        internal System.Windows.Controls.TabItem TabItemCLBR;

        internal System.Windows.Controls.Grid GridCLBR;

        internal System.Windows.Controls.TextBlock textBlockCLBR;

        internal System.Windows.Controls.Grid GridSettings_CLBR;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonSettings_CLBR;

        internal System.Windows.Controls.Expander ExpanderSettings_CLBR;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonClientInfo_CLBR;

        internal System.Windows.Controls.Expander ExpanderClientInfo_CLBR;

        internal System.Windows.Controls.ListBox ListBoxClientInfo_CLBR;

        internal System.Windows.Controls.Grid GridLinks_CLBR;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonLinks_CLBR;

        internal System.Windows.Controls.Expander ExpanderLinks_CLBR;

        internal System.Windows.Controls.TextBox TextBoxKnownBase_CLBR;

        internal System.Windows.Controls.ContentControl FB_CLBR;

        internal System.Windows.Controls.ContentControl Vk_CLBR;

        internal System.Windows.Controls.ContentControl Twit_CLBR;

        internal System.Windows.Controls.ContentControl Youtube_CLBR;

        internal System.Windows.Controls.ContentControl Instagram_CLBR;

        internal System.Windows.Controls.ContentControl Twitch_CLBR;

        internal System.Windows.Controls.TextBlock TextBlockSystemParam_CLBR;

        internal System.Windows.Controls.TextBlock TextBlockOSInfo_CLBR;

        internal System.Windows.Controls.Grid GridOSVersion_CLBR;

        internal System.Windows.Controls.TextBlock TextBlockOSName_CLBR;

        internal System.Windows.Controls.TextBlock TextBlockProcessorInfo_CLBR;

        internal System.Windows.Controls.Grid GridProcessor_CLBR;

        internal System.Windows.Controls.TextBlock TextBlockProcessorName_CLBR;

        internal System.Windows.Controls.TextBlock TextBlockCpuClock_CLBR;

        internal System.Windows.Documents.Run RunCpuClockInfo_CLBR;

        internal System.Windows.Controls.TextBlock TextBlockRAMInfo_CLBR;

        internal System.Windows.Controls.Grid GridRAM_CLBR;

        internal System.Windows.Controls.TextBlock TextBlockRAM_CLBR;

        internal System.Windows.Controls.TextBlock TextBlockVideoCardsInfo_CLBR;

        internal System.Windows.Controls.ListBox ListBoxVideoCards_CLBR;

        internal System.Windows.Controls.TextBlock TextBlockGenConformConfig_CLBR;

        internal System.Windows.Controls.TextBlock TextBlockClientPahInfo_CLBR;

        internal System.Windows.Controls.TextBlock TextBlockClientPah_CLBR;

        internal System.Windows.Controls.TextBlock TextBlockClientCheckSettings_CLBR;

        internal System.Windows.Controls.CheckBox CheckBoxcheckClient_CLBR;

        internal System.Windows.Controls.CheckBox CheckBoxCheckFirewall_CLBR;

        internal System.Windows.Controls.CheckBox CheckBoxCheckPathPing_CLBR;

        internal System.Windows.Controls.TextBox TextBoxLog_CLBR;

        internal System.Windows.Controls.TextBlock TextBlockSensorsInf_CLBR;

        internal System.Windows.Controls.Grid GridButtonCheckStart_CLBR;

        internal System.Windows.Controls.Grid GridWithButtonCheckStart_CLBR;

        internal System.Windows.Controls.Button ButonCheckStart_CLBR;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonCheckStart_CLBR;

        internal System.Windows.Controls.Expander ExpanderStartToolTip_CLBR;

        internal System.Windows.Controls.TextBox TextBoxOpenReport_CLBR;

        internal System.Windows.Controls.TextBox TextBoxViewReport_CLBR;

        internal System.Windows.Controls.TextBox TextBoxCheckRestart_CLBR;

        internal System.Windows.Controls.Grid GridInfoBlock_CLBR;

        internal System.Windows.Controls.Border BorderInfoBlock_CLBR;

        internal System.Windows.Shapes.Path PathArrowInfoBlock_CLBR;

        internal System.Windows.Controls.ContentControl IconInfoBlock_CLBR;

        internal System.Windows.Controls.TextBlock TextBlockInfoBlock_CLBR;

        internal System.Windows.Documents.Run RunBlockInfoBlock_CLBR;

        internal System.Windows.Controls.Border BorderLineInfoBlock_CLBR;

        internal System.Windows.Controls.Button ButtonStart_CLBR;

        internal System.Windows.Controls.Button ButtonReportViewInfoBlock_CLBR;

        internal System.Windows.Controls.Button ButtonRepairInfoBlock_CLBR;

        internal System.Windows.Controls.Grid GridCheckProgress_CLBR;

        internal System.Windows.Controls.ProgressBar ProgressBarForCheck_CLBR;

        internal System.Windows.Controls.TextBlock TextBlockProgressInfo_CLBR;

        internal System.Windows.Controls.TextBlock TextBlockProgressInfoPercent_CLBR;

        internal System.Windows.Controls.Button ButtonPause_CLBR;

        internal System.Windows.Controls.TabItem TabItemAddClient;

        internal System.Windows.Controls.TabItem TabItemNetwork;

        internal System.Windows.Controls.Grid GridSettings_NET;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonSettings_NET;

        internal System.Windows.Controls.Expander ExpanderSettings_NET;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonClientInfo_NET;

        internal System.Windows.Controls.Expander ExpanderClientInfo_NET;

        internal System.Windows.Controls.ListBox ListBoxClientInfo_NET;

        internal System.Windows.Controls.Grid GridLinks_NET;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonLinks_NET;

        internal System.Windows.Controls.Expander ExpanderLinks_NET;

        internal System.Windows.Controls.StackPanel StackPanelLinks_NET;

        internal System.Windows.Controls.TextBox TextBoxKnownBase_NET;

        internal System.Windows.Controls.Border LastBorderLineInLinks_NET;

        internal System.Windows.Controls.ContentControl FB_NET;

        internal System.Windows.Controls.ContentControl Vk_NET;

        internal System.Windows.Controls.ContentControl Twit_NET;

        internal System.Windows.Controls.ContentControl Youtube_NET;

        internal System.Windows.Controls.ContentControl Instagram_NET;

        internal System.Windows.Controls.ContentControl Twitch_NET;

        internal System.Windows.Controls.TextBlock TextBlockListServersInfo_NET;

        internal System.Windows.Controls.ListBox ListBoxServers;

        internal System.Windows.Controls.TextBlock TextBlockServersInfo_NET;

        internal System.Windows.Controls.TextBlock TextBlockClientPath_NET;

        internal System.Windows.Controls.TextBlock TextBlockChartPah_NET;

        internal System.Windows.Controls.ListView listViewMtr;

        internal System.Windows.Controls.TextBlock TextBlockResultInf_NET;

        internal System.Windows.Controls.Grid GridButtonCheckStart_NET;

        internal System.Windows.Controls.Grid GridWithButtonCheckStart_NET;

        internal System.Windows.Controls.Button ButonCheckStart_NET;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonCheckStart_NET;

        internal System.Windows.Controls.Expander ExpanderStartToolTip_NET;

        internal System.Windows.Controls.TextBox TextBoxOpenReport_NET;

        internal System.Windows.Controls.TextBox TextBoxViewReport_NET;

        internal System.Windows.Controls.TextBox TextBoxCheckRestart_NET;

        internal System.Windows.Controls.Grid GridInfoBlock_NET;

        internal System.Windows.Controls.Border BorderInfoBlock_NET;

        internal System.Windows.Shapes.Path PathArrowInfoBlock_NET;

        internal System.Windows.Controls.ContentControl IconInfoBlock_NET;

        internal System.Windows.Controls.TextBlock TextBlockInfoBlock_NET;

        internal System.Windows.Documents.Run RunBlockInfoBlock_NET;

        internal System.Windows.Controls.Border BorderLineInfoBlock_NET;

        internal System.Windows.Controls.Button ButtonStart_NET;

        internal System.Windows.Controls.Button ButtonReportViewInfoBlock_NET;

        internal System.Windows.Controls.Button ButtonRepairInfoBlock_NET;

        internal System.Windows.Controls.Grid GridCheckProgress_NET;

        internal System.Windows.Controls.ProgressBar ProgressBarForCheck_NET;

        internal System.Windows.Controls.TextBlock TextBlockProgressInfo_NET;

        internal System.Windows.Documents.Run RunProgressInfoBlock_NET;

        internal System.Windows.Controls.TextBlock TextBlockProgressInfoPercent_NET;

        internal System.Windows.Controls.Button ButtonPause_NET;

        internal System.Windows.Controls.Primitives.ToggleButton TogleTableChart_NET;

        internal System.Windows.Controls.Primitives.ToggleButton TogleGraphChart_NET;

        internal System.Windows.Controls.Primitives.ToggleButton TogleMapChart_NET;

        internal System.Windows.Controls.TabItem TabItemVewReports;

        internal System.Windows.Controls.Grid GridSettings_REP;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonSettings_REP;

        internal System.Windows.Controls.Expander ExpanderSettings_REP;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonClientInfo_REP;

        internal System.Windows.Controls.Expander ExpanderClientInfo_REP;

        internal System.Windows.Controls.ListBox ListBoxClientInfo_REP;

        internal System.Windows.Controls.Grid GridLinks_REP;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonLinks_REP;

        internal System.Windows.Controls.Expander ExpanderLinks_REP;

        internal System.Windows.Controls.StackPanel StackPanelLinks_REP;

        internal System.Windows.Controls.TextBox TextBoxKnownBase_REP;

        internal System.Windows.Controls.Border LastBorderLineInLinks_REP;

        internal System.Windows.Controls.ContentControl FB_REP;

        internal System.Windows.Controls.ContentControl Vk_REP;

        internal System.Windows.Controls.ContentControl Twit_REP;

        internal System.Windows.Controls.ContentControl Youtube_REP;

        internal System.Windows.Controls.ContentControl Instagram_REP;

        internal System.Windows.Controls.ContentControl Twitch_REP;

        internal System.Windows.Controls.TextBlock TextBlockReportCreated_REP;

        internal System.Windows.Documents.Run RunBlockReportCreated_REP;

        internal System.Windows.Controls.TreeView TreeViewLogs;

        internal System.Windows.Controls.TreeViewItem TreeViewItemDamageClientFiles;

        internal System.Windows.Controls.TreeViewItem TreeViewItemDamageLocalFiles;

        internal System.Windows.Controls.TreeViewItem TreeViewItemDamageLoncherFiles;

        internal System.Windows.Controls.TreeViewItem TreeViewItemExtraneousFiles;

        internal System.Windows.Controls.TreeViewItem TreeViewItemModsFiles;

        internal System.Windows.Controls.TreeViewItem TreeViewItemInternalReports;

        internal System.Windows.Controls.TreeViewItem TreeViewItemTalnoNorLog;

        internal System.Windows.Controls.TreeViewItem TreeViewItemPythonLog;

        internal System.Windows.Controls.TreeViewItem TreeViewItemTWALogs;

        internal System.Windows.Controls.TreeViewItem TreeViewItemCaliberLogs;

        internal System.Windows.Controls.TreeViewItem TreeViewItemVersionXml;

        internal System.Windows.Controls.TreeViewItem TreeViewItemApp_typeXml;

        internal System.Windows.Controls.TreeViewItem TreeViewItemClientRunnerLog;

        internal System.Windows.Controls.TreeViewItem TreeViewItemEngineConfigXml;

        internal System.Windows.Controls.TreeViewItem TreeViewItemGuiUrlsXml;

        internal System.Windows.Controls.TreeViewItem TreeViewItemLocaleConfigXml;

        internal System.Windows.Controls.TreeViewItem TreeViewItemNodeDebugLog;

        internal System.Windows.Controls.TreeViewItem TreeViewItemCrashesWows;

        internal System.Windows.Controls.TreeViewItem TreeViewItemDumpsWows;

        internal System.Windows.Controls.TreeViewItem TreeViewItemPreferencesXml;

        internal System.Windows.Controls.TreeViewItem TreeViewItemPreferencesXmlBak;

        internal System.Windows.Controls.TreeViewItem TreeViewItemLauncherReports;

        internal System.Windows.Controls.TreeViewItem TreeViewItemLauncherCfg;

        internal System.Windows.Controls.TreeViewItem TreeViewItemLauncherLog;

        internal System.Windows.Controls.TreeViewItem TreeViewItemLauncherLogBak;

        internal System.Windows.Controls.TreeViewItem TreeViewItemEVRETIAReports;

        internal System.Windows.Controls.TreeViewItem TreeViewItemMetadataXml;

        internal System.Windows.Controls.TreeViewItem TreeViewItemGameInfoXml;

        internal System.Windows.Controls.TreeViewItem TreeViewItemGameInfoXmlBak;

        internal System.Windows.Controls.TreeViewItem TreeViewItemEVRETIANotificationsXml;

        internal System.Windows.Controls.TreeViewItem TreeViewItemEVRETIAPreferencesXml;

        internal System.Windows.Controls.TreeViewItem TreeViewItemEVRETIAPreferencesXmlBak;

        internal System.Windows.Controls.TreeViewItem TreeViewItemEVRETIAReportingCfg;

        internal System.Windows.Controls.TreeViewItem TreeViewItemEVRETIAVersionXml;

        internal System.Windows.Controls.TreeViewItem TreeViewItemEVRETIALog;

        internal System.Windows.Controls.TreeViewItem TreeViewItemSteamReports;

        internal System.Windows.Controls.TreeViewItem TreeViewItemAppmanifest;

        internal System.Windows.Controls.TreeViewItem TreeViewItemExternalReports;

        internal System.Windows.Controls.TreeViewItem TreeViewItemDXDiagLog;

        internal System.Windows.Controls.TreeViewItem TreeViewItemProcessLog;

        internal System.Windows.Controls.TreeViewItem TreeViewItemInstProgramsLog;

        internal System.Windows.Controls.TreeViewItem TreeViewItemWindowsEventLog;

        internal System.Windows.Controls.TreeViewItem TreeViewItemNetworkReports;

        internal System.Windows.Controls.TreeViewItem TreeViewItemNetworkDiagLog;

        internal System.Windows.Controls.TreeViewItem TreeViewItemServersLog;

        internal System.Windows.Controls.TreeViewItem TreeViewItemTracertLog;

        internal System.Windows.Controls.TreeViewItem TreeViewItemIPConfigLog;

        internal System.Windows.Controls.TreeViewItem TreeViewItemPingMTULog;

        internal System.Windows.Controls.TreeViewItem TreeViewItemConnectionsLog;

        internal System.Windows.Controls.TextBlock TextBlockReportsInfo_REP;

        internal System.Windows.Controls.TextBlock TextBlockReportFile_REP;

        internal System.Windows.Controls.ComboBox ComboBoxReportsList_REP;

        internal System.Windows.Controls.TextBlock TextBlockChartPah_REP;

        internal System.Windows.Controls.StackPanel StackPanelServersList;

        internal System.Windows.Controls.TextBlock TextBlockReportLogListName;

        internal System.Windows.Controls.ComboBox ComboBoxServersList;

        internal System.Windows.Controls.ComboBox ComboBoxLogList;

        internal System.Windows.Controls.TextBox TextBoxReportLog;

        internal System.Windows.Controls.ListBox ListBoxReportLog;

        internal System.Windows.Controls.ListView listViewMtr_REP;

        internal System.Windows.Controls.TextBlock TextBlockResultInf_REP;

        internal System.Windows.Controls.Grid GridButtonSendReport_REP;

        internal System.Windows.Controls.Grid GridWithButtonSendReport_REP;

        internal System.Windows.Controls.Button ButonSendReport_REP;

        internal System.Windows.Controls.Primitives.ToggleButton TogleButtonSendReport_REP;

        internal System.Windows.Controls.Expander ExpanderSendReportToolTip_REP;

        internal System.Windows.Controls.TextBox TextBoxOpenReport_REP;

        internal System.Windows.Controls.TextBox TextBoxOpenFolder_REP;

        internal System.Windows.Controls.Grid GridInfoBlock_REP;

        internal System.Windows.Controls.Border BorderInfoBlock_REP;

        internal System.Windows.Shapes.Path PathArrowInfoBlock_REP;

        internal System.Windows.Controls.ContentControl IconInfoBlock_REP;

        internal System.Windows.Controls.TextBlock TextBlockInfoBlock_REP;

        internal System.Windows.Documents.Run RunBlockInfoBlock_REP;

        internal System.Windows.Controls.Border BorderLineInfoBlock_REP;

        internal System.Windows.Controls.Button ButtonStart_REP;

        internal System.Windows.Controls.Button ButtonReportViewInfoBlock_REP;

        internal System.Windows.Controls.Button ButtonRepairInfoBlock_REP;

        internal System.Windows.Controls.Grid GridCheckProgress_REP;

        internal System.Windows.Controls.ProgressBar ProgressBarForCheck_REP;

        internal System.Windows.Controls.TextBlock TextBlockProgressInfo_REP;

        internal System.Windows.Controls.TextBlock TextBlockProgressInfoPercent_REP;

        internal System.Windows.Controls.Button ButtonPause__REP;

        internal System.Windows.Controls.Primitives.ToggleButton TogleTableChart_REP;

        internal System.Windows.Controls.Primitives.ToggleButton TogleGraphChart_REP;

        internal System.Windows.Controls.Primitives.ToggleButton TogleMapChart_REP;

        internal System.Windows.Controls.Grid GridForMinimize;

        internal System.Windows.Shapes.Path MinimizeIcon;

        internal System.Windows.Controls.Grid GridForCloseApp;

        internal System.Windows.Shapes.Path CloseAppIcon;

        internal System.Windows.Controls.Primitives.ResizeGrip resizeGrip;

        internal System.Windows.Controls.Grid BlockGrid;

        internal System.Windows.Controls.TabControl tabControlLeftMenu;

        internal System.Windows.Controls.TabItem TabItemAplication;

        internal System.Windows.Controls.Grid GridForAplicationIcon;

        internal System.Windows.Controls.TextBox TextBoxAbout;

        internal System.Windows.Controls.TextBox TextBoxWgNet;

        internal System.Windows.Controls.TextBox TextBoxWiki;

        internal System.Windows.Controls.TextBox TextBoxSupport;

        internal System.Windows.Controls.TextBox TextBoxRegistration;

        internal System.Windows.Controls.ContentControl FB_MainMenu;

        internal System.Windows.Controls.ContentControl Vk_MainMenu;

        internal System.Windows.Controls.ContentControl Twit_MainMenu;

        internal System.Windows.Controls.ContentControl Youtube_MainMenu;

        internal System.Windows.Controls.ContentControl Instagram_MainMenu;

        internal System.Windows.Controls.ContentControl Twitch_MainMenu;

        internal System.Windows.Controls.TabItem TabItemNotifications;

        internal System.Windows.Controls.Grid GridForNotificationsIcon;

        internal System.Windows.Controls.ListBox ListBoxQoueue;

        internal System.Windows.Controls.Button button3;

        internal System.Windows.Controls.TabItem TabItemSettings;

        internal System.Windows.Controls.Grid GridForSettingsIcon;

        internal System.Windows.Controls.StackPanel StackPanelSettings;

        internal System.Windows.Controls.Expander ExpanderGeneral;

        internal System.Windows.Controls.TextBlock TextBlockInterfaceLanguage;

        internal System.Windows.Controls.ComboBox ComboBoxLangChange;

        internal System.Windows.Controls.ComboBoxItem ComboBoxItemRussianLang;

        internal System.Windows.Controls.ComboBoxItem ComboBoxItemEnglishLang;

        internal System.Windows.Media.DrawingGroup DrawingLayer;

        internal System.Windows.Media.GeometryDrawing stripe;

        internal System.Windows.Media.GeometryDrawing stripe_1_;

        internal System.Windows.Media.GeometryDrawing stripe_2_;

        internal System.Windows.Media.GeometryDrawing stripe_3_;

        internal System.Windows.Media.GeometryDrawing stripe_4_;

        internal System.Windows.Media.GeometryDrawing stripe_5_;

        internal System.Windows.Media.GeometryDrawing stripe_6_;

        internal System.Windows.Controls.ComboBoxItem ComboBoxItemZhCnLang;

        internal System.Windows.Controls.Expander ExpanderUpdates;

        internal System.Windows.Controls.Button btnsendmail1;

        internal System.Windows.Controls.Button btnsendsms111;

        internal System.Windows.Controls.Expander ExpanderConnections;

        internal System.Windows.Controls.Button btnsendmail122;

        internal System.Windows.Controls.Grid BlockGridForAbout;

        internal System.Windows.Controls.Grid AboutGrid;

        internal System.Windows.Controls.Grid GridForCloseAbout;

        internal System.Windows.Shapes.Path CloseAboutIcon;

        internal System.Windows.Controls.TextBlock TextBlockAboutInfo;

        internal System.Windows.Controls.TextBlock TextBlockVersionInfo;

        internal System.Windows.Controls.TextBlock TextBlockWgDates;

        internal System.Windows.Controls.TextBox TextBoxAboutWGLink;

        internal System.Windows.Controls.Grid GridWithlDialogs;

        internal TalnoNor.Controls.ModalDialog ModalDialog;

        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/TalnoNor;component/mainwindow.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target) {
            System.Windows.EventSetter eventSetter;
            switch (connectionId)
            {
            case 2:
            ((System.Windows.Controls.Grid)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.WindowDrag);
            break;
            case 3:
            eventSetter = new System.Windows.EventSetter();
            eventSetter.Event = System.Windows.Controls.Primitives.Selector.SelectionChangedEvent;
            eventSetter.Handler = new System.Windows.Controls.SelectionChangedEventHandler(this.TabControlWithGames_SelectionChanged);
            ((System.Windows.Style)(target)).Setters.Add(eventSetter);
            break;
            case 4:
            ((System.Windows.Controls.Grid)(target)).PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.GridForTabItemAdd_PreviewMouseLeftButtonDown);
            break;
            case 19:
            ((System.Windows.Controls.TextBox)(target)).PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            break;
            case 52:
            ((System.Windows.Controls.TextBox)(target)).PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            break;
            case 98:
            ((System.Windows.Controls.TextBox)(target)).PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            break;
            case 171:
            ((System.Windows.Controls.TextBox)(target)).PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            break;
            case 248:
            ((System.Windows.Controls.TextBox)(target)).PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            break;
            case 317:
            ((System.Windows.Controls.TextBox)(target)).PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            break;
            case 386:
            ((System.Windows.Controls.TextBox)(target)).PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            break;
            case 455:
            ((System.Windows.Controls.TextBox)(target)).PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            break;
            case 524:
            ((System.Windows.Controls.TextBox)(target)).PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            break;
            case 583:
            ((System.Windows.Controls.TextBox)(target)).PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            break;
            case 706:
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.ButtonStart_Queue_Click);
            break;
            case 707:
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.ButtonPause_Queue_Click);
            break;
            case 708:
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.ButtonStop_Queue_Click);
            break;
            }
        }
    }
}
