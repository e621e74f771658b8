#pragma warning disable 1591

namespace TalnoNor {
    
    
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            ((TalnoNor.MainWindow)(target)).PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.Window_PreviewMouseDown);
            ((TalnoNor.MainWindow)(target)).Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded);
            ((TalnoNor.MainWindow)(target)).ContentRendered += new System.EventHandler(this.Window_ContentRendered);
            return;
            case 5:
            this.MainGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 6:
            this.BorderForTabControlWithGames = ((System.Windows.Controls.Border)(target));
            return;
            case 7:
            this.TabControlWithGames = ((TalnoNor.Controls.ScrollableTabControl)(target));
            return;
            case 8:
            this.TabItemComp = ((System.Windows.Controls.TabItem)(target));
            return;
            case 9:
            this.GridComp = ((System.Windows.Controls.Grid)(target));
            this.GridComp.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.GridForWindowMove_MouseLeftButtonDown);
            return;
            case 10:
            this.textBlockComp = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 11:
            this.GridSettings_PC = ((System.Windows.Controls.Grid)(target));
            return;
            case 12:
            this.TogleButtonSettings_PC = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 13:
            this.ExpanderSettings_PC = ((System.Windows.Controls.Expander)(target));
            return;
            case 14:
            this.GridLinks_PC = ((System.Windows.Controls.Grid)(target));
            return;
            case 15:
            this.TogleButtonLinks_PC = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 16:
            this.ExpanderLinks_PC = ((System.Windows.Controls.Expander)(target));
            return;
            case 17:
            this.StackPanelLinks_PC = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 18:
            this.TextBoxKnownBase_PC = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxKnownBase_PC.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 20:
            this.LastBorderLineInLinks_PC = ((System.Windows.Controls.Border)(target));
            return;
            case 21:
            this.FB_PC = ((System.Windows.Controls.ContentControl)(target));
            this.FB_PC.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 22:
            this.Vk_PC = ((System.Windows.Controls.ContentControl)(target));
            this.Vk_PC.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 23:
            this.Twit_PC = ((System.Windows.Controls.ContentControl)(target));
            this.Twit_PC.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 24:
            this.Youtube_PC = ((System.Windows.Controls.ContentControl)(target));
            this.Youtube_PC.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 25:
            this.Instagram_PC = ((System.Windows.Controls.ContentControl)(target));
            this.Instagram_PC.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 26:
            this.Twitch_PC = ((System.Windows.Controls.ContentControl)(target));
            this.Twitch_PC.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 27:
            this.TextBlockSystemParam_PC = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 28:
            ((System.Windows.Controls.StackPanel)(target)).PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_PreviewMouseWheel);
            ((System.Windows.Controls.StackPanel)(target)).MouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_MouseWheel);
            return;
            case 29:
            this.TextBlockOSInfo_PC = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 30:
            this.GridOSVersion_PC = ((System.Windows.Controls.Grid)(target));
            return;
            case 31:
            this.TextBlockOSName_PC = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 32:
            this.TextBlockOSBitInfo_PC = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 33:
            this.GridOSBit_PC = ((System.Windows.Controls.Grid)(target));
            return;
            case 34:
            this.TextBlockOSBit_PC = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 35:
            this.TextBlockProcessorInfo_PC = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 36:
            this.GridProcessor_PC = ((System.Windows.Controls.Grid)(target));
            return;
            case 37:
            this.TextBlockProcessorName_PC = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 38:
            this.TextBlockCpuClock_PC = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 39:
            this.RunCpuClockInfo_PC = ((System.Windows.Documents.Run)(target));
            return;
            case 40:
            this.TextBlockRAMInfo_PC = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 41:
            this.GridRAM_PC = ((System.Windows.Controls.Grid)(target));
            return;
            case 42:
            this.TextBlockRAM_PC = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 43:
            this.TextBlockVideoDriversInfo_PC = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 44:
            this.ListBoxVideoCards_PC = ((System.Windows.Controls.ListBox)(target));
            return;
            case 45:
            this.TextBlockDirctXComponents_PC = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 46:
            this.ListBoxDirectXComponents_PC = ((System.Windows.Controls.ListBox)(target));
            return;
            case 47:
            this.TextBlockVisualCComponents_PC = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 48:
            this.ListBoxVisualCComponents_PC = ((System.Windows.Controls.ListBox)(target));
            return;
            case 49:
            this.TextBlockGenConformConfig_PC = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 50:
            this.TextBlockSensors_PC = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 51:
            this.ListBoxNews_PC = ((System.Windows.Controls.ListBox)(target));
            return;
            case 53:
            this.TextBlockSensorsInf_PC = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 54:
            this.GridButtonCheckStart_PC = ((System.Windows.Controls.Grid)(target));
            return;
            case 55:
            this.GridWithButtonCheckStart_PC = ((System.Windows.Controls.Grid)(target));
            return;
            case 56:
            this.ButonCheckStart_PC = ((System.Windows.Controls.Button)(target));
            this.ButonCheckStart_PC.Click += new System.Windows.RoutedEventHandler(this.ButtonCheckStart_Click);
            return;
            case 57:
            this.TogleButtonCheckStart_PC = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 58:
            this.ExpanderStartToolTip_PC = ((System.Windows.Controls.Expander)(target));
            return;
            case 59:
            this.TextBoxOpenReport_PC = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxOpenReport_PC.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenReport_PreviewMouseLeftButtonDown);
            return;
            case 60:
            this.TextBoxViewReport_PC = ((System.Windows.Controls.TextBox)(target));
            return;
            case 61:
            this.TextBoxCheckRestart_PC = ((System.Windows.Controls.TextBox)(target));
            return;
            case 62:
            this.GridInfoBlock_PC = ((System.Windows.Controls.Grid)(target));
            return;
            case 63:
            this.BorderInfoBlock_PC = ((System.Windows.Controls.Border)(target));
            return;
            case 64:
            this.PathArrowInfoBlock_PC = ((System.Windows.Shapes.Path)(target));
            return;
            case 65:
            this.IconInfoBlock_PC = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 66:
            this.TextBlockInfoBlock_PC = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 67:
            this.BorderLineInfoBlock_PC = ((System.Windows.Controls.Border)(target));
            return;
            case 68:
            this.ButtonReportViewInfoBlock_PC = ((System.Windows.Controls.Button)(target));
            this.ButtonReportViewInfoBlock_PC.Click += new System.Windows.RoutedEventHandler(this.ReportViewButton_Click);
            return;
            case 69:
            this.ButtonRepairInfoBlock_PC = ((System.Windows.Controls.Button)(target));
            return;
            case 70:
            this.GridCheckProgress_PC = ((System.Windows.Controls.Grid)(target));
            return;
            case 71:
            this.ProgressBarForCheck_PC = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 72:
            this.TextBlockProgressInfo_PC = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 73:
            this.TextBlockProgressInfoPercent_PC = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 74:
            this.ButtonCheckStop_PC = ((System.Windows.Controls.Button)(target));
            return;
            case 75:
            this.GridPower_PC = ((System.Windows.Controls.Grid)(target));
            return;
            case 76:
            this.TogleButtonPowerPlan_PC = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 77:
            this.ExpanderPowerPlan_PC = ((System.Windows.Controls.Expander)(target));
            return;
            case 78:
            this.TextBoxPowerPlan_PC = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 79:
            this.RadioButtonPowerPlan_High = ((System.Windows.Controls.RadioButton)(target));
            this.RadioButtonPowerPlan_High.Click += new System.Windows.RoutedEventHandler(this.radioButtonPowerScheme_Click);
            return;
            case 80:
            this.RadioButtonPowerPlan_Middle = ((System.Windows.Controls.RadioButton)(target));
            this.RadioButtonPowerPlan_Middle.Click += new System.Windows.RoutedEventHandler(this.radioButtonPowerScheme_Click);
            return;
            case 81:
            this.RadioButtonPowerPlan_Low = ((System.Windows.Controls.RadioButton)(target));
            this.RadioButtonPowerPlan_Low.Click += new System.Windows.RoutedEventHandler(this.radioButtonPowerScheme_Click);
            return;
            case 82:
            this.TogleButtonTempRec_PC = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 83:
            this.TabItemWot = ((System.Windows.Controls.TabItem)(target));
            return;
            case 84:
            this.GridWot = ((System.Windows.Controls.Grid)(target));
            this.GridWot.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.GridForWindowMove_MouseLeftButtonDown);
            return;
            case 85:
            this.textBlockWot = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 86:
            this.GridSettings_WOT = ((System.Windows.Controls.Grid)(target));
            return;
            case 87:
            this.TogleButtonClientInfo_WOT = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 88:
            this.ExpanderClientInfo_WOT = ((System.Windows.Controls.Expander)(target));
            return;
            case 89:
            ((System.Windows.Controls.StackPanel)(target)).PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_PreviewMouseWheel);
            ((System.Windows.Controls.StackPanel)(target)).MouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_MouseWheel);
            return;
            case 90:
            this.ListBoxClientInfo_WOT = ((System.Windows.Controls.ListBox)(target));
            this.ListBoxClientInfo_WOT.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.ListBoxClientInfo_WOT_PreviewMouseLeftButtonDown);
            this.ListBoxClientInfo_WOT.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ListBoxClientInfo_WOT_SelectionChanged);
            return;
            case 91:
            this.TogleButtonSettings_WOT = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 92:
            this.ExpanderSettings_WOT = ((System.Windows.Controls.Expander)(target));
            return;
            case 93:
            this.CheckBoxEnableDumps_WOT = ((System.Windows.Controls.CheckBox)(target));
            this.CheckBoxEnableDumps_WOT.Click += new System.Windows.RoutedEventHandler(this.CheckBoxEnableDumps_WOT_Click);
            return;
            case 94:
            this.GridLinks_WOT = ((System.Windows.Controls.Grid)(target));
            return;
            case 95:
            this.TogleButtonLinks_WOT = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 96:
            this.ExpanderLinks_WOT = ((System.Windows.Controls.Expander)(target));
            return;
            case 97:
            this.TextBoxKnownBase_WOT = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxKnownBase_WOT.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 99:
            this.FB_WOT = ((System.Windows.Controls.ContentControl)(target));
            this.FB_WOT.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 100:
            this.Vk_WOT = ((System.Windows.Controls.ContentControl)(target));
            this.Vk_WOT.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 101:
            this.Twit_WOT = ((System.Windows.Controls.ContentControl)(target));
            this.Twit_WOT.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 102:
            this.Youtube_WOT = ((System.Windows.Controls.ContentControl)(target));
            this.Youtube_WOT.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 103:
            this.Instagram_WOT = ((System.Windows.Controls.ContentControl)(target));
            this.Instagram_WOT.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 104:
            this.Twitch_WOT = ((System.Windows.Controls.ContentControl)(target));
            this.Twitch_WOT.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 105:
            this.TextBlockSystemParam_WOT = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 106:
            ((System.Windows.Controls.StackPanel)(target)).PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_PreviewMouseWheel);
            ((System.Windows.Controls.StackPanel)(target)).MouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_MouseWheel);
            return;
            case 107:
            this.TextBlockOSInfo_WOT = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 108:
            this.GridOSVersion_WOT = ((System.Windows.Controls.Grid)(target));
            return;
            case 109:
            this.TextBlockOSName_WOT = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 110:
            this.TextBlockProcessorInfo_WOT = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 111:
            this.GridProcessor_WOT = ((System.Windows.Controls.Grid)(target));
            return;
            case 112:
            this.TextBlockProcessorName_WOT = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 113:
            this.TextBlockCpuClock_WOT = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 114:
            this.RunCpuClockInfo_WOT = ((System.Windows.Documents.Run)(target));
            return;
            case 115:
            this.TextBlockRAMInfo_WOT = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 116:
            this.GridRAM_WOT = ((System.Windows.Controls.Grid)(target));
            return;
            case 117:
            this.TextBlockRAM_WOT = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 118:
            this.TextBlockVideoCardsInfo_WOT = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 119:
            this.ListBoxVideoCards_WOT = ((System.Windows.Controls.ListBox)(target));
            return;
            case 120:
            this.TextBlockGenConformConfig_WOT = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 121:
            this.TextBlockClientPahInfo_WOT = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 122:
            this.TextBlockClientPah_WOT = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 123:
            this.TextBlockClientCheckSettings_WOT = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 124:
            this.CheckBoxcheckClient_WOT = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 125:
            this.CheckBoxCheckFirewall_WOT = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 126:
            this.CheckBoxCheckPathPing_WOT = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 127:
            this.TextBoxLog_WOT = ((System.Windows.Controls.TextBox)(target));
            return;
            case 128:
            this.TextBlockSensorsInf_WOT = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 129:
            this.GridButtonCheckStart_WOT = ((System.Windows.Controls.Grid)(target));
            return;
            case 130:
            this.GridWithButtonCheckStart_WOT = ((System.Windows.Controls.Grid)(target));
            return;
            case 131:
            this.ButonCheckStart_WOT = ((System.Windows.Controls.Button)(target));
            this.ButonCheckStart_WOT.Click += new System.Windows.RoutedEventHandler(this.ButtonCheckStart_Click);
            return;
            case 132:
            this.TogleButtonCheckStart_WOT = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 133:
            this.ExpanderStartToolTip_WOT = ((System.Windows.Controls.Expander)(target));
            return;
            case 134:
            this.TextBoxOpenReport_WOT = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxOpenReport_WOT.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenReport_PreviewMouseLeftButtonDown);
            return;
            case 135:
            this.TextBoxViewReport_WOT = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxViewReport_WOT.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxViewReport_PreviewMouseLeftButtonDown);
            return;
            case 136:
            this.TextBoxCheckRestart_WOT = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxCheckRestart_WOT.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxCheckRestart_PreviewMouseLeftButtonDown);
            return;
            case 137:
            this.GridInfoBlock_WOT = ((System.Windows.Controls.Grid)(target));
            return;
            case 138:
            this.BorderInfoBlock_WOT = ((System.Windows.Controls.Border)(target));
            return;
            case 139:
            this.PathArrowInfoBlock_WOT = ((System.Windows.Shapes.Path)(target));
            return;
            case 140:
            this.IconInfoBlock_WOT = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 141:
            this.TextBlockInfoBlock_WOT = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 142:
            this.RunBlockInfoBlock_WOT = ((System.Windows.Documents.Run)(target));
            return;
            case 143:
            ((System.Windows.Documents.Run)(target)).PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.RunQueueLink_PreviewMouseLeftButtonDown);
            return;
            case 144:
            this.BorderLineInfoBlock_WOT = ((System.Windows.Controls.Border)(target));
            return;
            case 145:
            this.ButtonStart_WOT = ((System.Windows.Controls.Button)(target));
            this.ButtonStart_WOT.Click += new System.Windows.RoutedEventHandler(this.ButtonStart_Click);
            return;
            case 146:
            this.ButtonReportViewInfoBlock_WOT = ((System.Windows.Controls.Button)(target));
            this.ButtonReportViewInfoBlock_WOT.Click += new System.Windows.RoutedEventHandler(this.ReportViewButton_Click);
            return;
            case 147:
            this.ButtonRepairInfoBlock_WOT = ((System.Windows.Controls.Button)(target));
            return;
            case 148:
            this.GridCheckProgress_WOT = ((System.Windows.Controls.Grid)(target));
            return;
            case 149:
            this.ProgressBarForCheck_WOT = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 150:
            this.TextBlockProgressInfo_WOT = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 151:
            this.TextBlockProgressInfoPercent_WOT = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 152:
            this.ButtonPause_WOT = ((System.Windows.Controls.Button)(target));
            this.ButtonPause_WOT.Click += new System.Windows.RoutedEventHandler(this.ButtonPause_Click);
            return;
            case 153:
            this.TabItemWoWs = ((System.Windows.Controls.TabItem)(target));
            return;
            case 154:
            this.GridWoWs = ((System.Windows.Controls.Grid)(target));
            this.GridWoWs.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.GridForWindowMove_MouseLeftButtonDown);
            return;
            case 155:
            this.textBlockWoWs = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 156:
            this.GridSettings_WOWS = ((System.Windows.Controls.Grid)(target));
            return;
            case 157:
            this.TogleButtonClientInfo_WOWS = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 158:
            this.ExpanderClientInfo_WOWS = ((System.Windows.Controls.Expander)(target));
            return;
            case 159:
            ((System.Windows.Controls.StackPanel)(target)).PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_PreviewMouseWheel);
            ((System.Windows.Controls.StackPanel)(target)).MouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_MouseWheel);
            return;
            case 160:
            this.ListBoxClientInfo_WOWS = ((System.Windows.Controls.ListBox)(target));
            this.ListBoxClientInfo_WOWS.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.ListBoxClientInfo_WOWS_PreviewMouseLeftButtonDown);
            this.ListBoxClientInfo_WOWS.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ListBoxClientInfo_WOWS_SelectionChanged);
            return;
            case 161:
            this.TogleButtonSettings_WOWS = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 162:
            this.ExpanderSettings_WOWS = ((System.Windows.Controls.Expander)(target));
            return;
            case 163:
            this.ComboBoxGraphicApi_WOWS = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 164:
            this.ComboBoxItemDX9 = ((System.Windows.Controls.ComboBoxItem)(target));
            this.ComboBoxItemDX9.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.ComboBoxItemDX_PreviewMouseLeftButtonDown);
            return;
            case 165:
            this.ComboBoxItemDX11 = ((System.Windows.Controls.ComboBoxItem)(target));
            this.ComboBoxItemDX11.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.ComboBoxItemDX_PreviewMouseLeftButtonDown);
            return;
            case 166:
            this.CheckBoxEnableDumps_WOWS = ((System.Windows.Controls.CheckBox)(target));
            this.CheckBoxEnableDumps_WOWS.Click += new System.Windows.RoutedEventHandler(this.CheckBoxEnableDumps_WOWS_Click);
            return;
            case 167:
            this.GridLinks_WOWS = ((System.Windows.Controls.Grid)(target));
            return;
            case 168:
            this.TogleButtonLinks_WOWS = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 169:
            this.ExpanderLinks_WOWS = ((System.Windows.Controls.Expander)(target));
            return;
            case 170:
            this.TextBoxKnownBase_WOWS = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxKnownBase_WOWS.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 172:
            this.FB_WOWS = ((System.Windows.Controls.ContentControl)(target));
            this.FB_WOWS.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 173:
            this.Vk_WOWS = ((System.Windows.Controls.ContentControl)(target));
            this.Vk_WOWS.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 174:
            this.Twit_WOWS = ((System.Windows.Controls.ContentControl)(target));
            this.Twit_WOWS.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 175:
            this.Youtube_WOWS = ((System.Windows.Controls.ContentControl)(target));
            this.Youtube_WOWS.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 176:
            this.Instagram_WOWS = ((System.Windows.Controls.ContentControl)(target));
            this.Instagram_WOWS.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 177:
            this.Twitch_WOWS = ((System.Windows.Controls.ContentControl)(target));
            this.Twitch_WOWS.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 178:
            this.TextBlockSystemParam_WOWS = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 179:
            ((System.Windows.Controls.StackPanel)(target)).PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_PreviewMouseWheel);
            ((System.Windows.Controls.StackPanel)(target)).MouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_MouseWheel);
            return;
            case 180:
            this.TextBlockOSInfo_WOWS = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 181:
            this.GridOSVersion_WOWS = ((System.Windows.Controls.Grid)(target));
            return;
            case 182:
            this.TextBlockOSName_WOWS = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 183:
            this.TextBlockProcessorInfo_WOWS = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 184:
            this.GridProcessor_WOWS = ((System.Windows.Controls.Grid)(target));
            return;
            case 185:
            this.TextBlockProcessorName_WOWS = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 186:
            this.TextBlockCpuClock_WOWS = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 187:
            this.RunCpuClockInfo_WOWS = ((System.Windows.Documents.Run)(target));
            return;
            case 188:
            this.TextBlockRAMInfo_WOWS = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 189:
            this.GridRAM_WOWS = ((System.Windows.Controls.Grid)(target));
            return;
            case 190:
            this.TextBlockRAM_WOWS = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 191:
            this.TextBlockVideoCardsInfo_WOWS = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 192:
            this.ListBoxVideoCards_WOWS = ((System.Windows.Controls.ListBox)(target));
            return;
            case 193:
            this.TextBlockGenConformConfig_WOWS = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 194:
            this.TextBlockClientPahInfo_WOWS = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 195:
            this.TextBlockClientPah_WOWS = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 196:
            this.TextBlockClientCheckSettings_WOWS = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 197:
            this.CheckBoxcheckClient_WOWS = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 198:
            this.CheckBoxCheckFirewall_WOWS = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 199:
            this.CheckBoxCheckPathPing_WOWS = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 200:
            this.StackPanelAdditionInfo_WOWS = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 201:
            this.TextBlockAdditionInfo_WOWS = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 202:
            this.TextBlockScrinsInfo_WOWS = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 203:
            this.TextBlockScrinsCount_WOWS = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 204:
            this.ButtonSelectScrins_WOWS = ((System.Windows.Controls.Button)(target));
            this.ButtonSelectScrins_WOWS.Click += new System.Windows.RoutedEventHandler(this.ButtonSelectScrins_WOWS_Click);
            return;
            case 205:
            this.TextBlockReplaysInfo_WOWS = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 206:
            this.TextBlockReplaysCount_WOWS = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 207:
            this.ButtonSelectReplays_WOWS = ((System.Windows.Controls.Button)(target));
            this.ButtonSelectReplays_WOWS.Click += new System.Windows.RoutedEventHandler(this.ButtonSelectReplays_WOWS_Click);
            return;
            case 208:
            this.TextBoxLog_WOWS = ((System.Windows.Controls.TextBox)(target));
            return;
            case 209:
            this.TextBlockClientVersion_WOWS = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 210:
            this.GridButtonCheckStart_WOWS = ((System.Windows.Controls.Grid)(target));
            return;
            case 211:
            this.GridWithButtonCheckStart_WOWS = ((System.Windows.Controls.Grid)(target));
            return;
            case 212:
            this.ButonCheckStart_WOWS = ((System.Windows.Controls.Button)(target));
            this.ButonCheckStart_WOWS.Click += new System.Windows.RoutedEventHandler(this.ButtonCheckStart_Click);
            return;
            case 213:
            this.TogleButtonCheckStart_WOWS = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 214:
            this.ExpanderStartToolTip_WOWS = ((System.Windows.Controls.Expander)(target));
            return;
            case 215:
            this.TextBoxOpenReport_WOWS = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxOpenReport_WOWS.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenReport_PreviewMouseLeftButtonDown);
            return;
            case 216:
            this.TextBoxViewReport_WOWS = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxViewReport_WOWS.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxViewReport_PreviewMouseLeftButtonDown);
            return;
            case 217:
            this.TextBoxCheckRestart_WOWS = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxCheckRestart_WOWS.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxCheckRestart_PreviewMouseLeftButtonDown);
            return;
            case 218:
            this.GridInfoBlock_WOWS = ((System.Windows.Controls.Grid)(target));
            return;
            case 219:
            this.BorderInfoBlock_WOWS = ((System.Windows.Controls.Border)(target));
            return;
            case 220:
            this.PathArrowInfoBlock_WOWS = ((System.Windows.Shapes.Path)(target));
            return;
            case 221:
            this.IconInfoBlock_WOWS = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 222:
            this.TextBlockInfoBlock_WOWS = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 223:
            this.RunBlockInfoBlock_WOWS = ((System.Windows.Documents.Run)(target));
            return;
            case 224:
            ((System.Windows.Documents.Run)(target)).PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.RunQueueLink_PreviewMouseLeftButtonDown);
            return;
            case 225:
            this.BorderLineInfoBlock_WOWS = ((System.Windows.Controls.Border)(target));
            return;
            case 226:
            this.ButtonStart_WOWS = ((System.Windows.Controls.Button)(target));
            this.ButtonStart_WOWS.Click += new System.Windows.RoutedEventHandler(this.ButtonStart_Click);
            return;
            case 227:
            this.ButtonReportViewInfoBlock_WOWS = ((System.Windows.Controls.Button)(target));
            this.ButtonReportViewInfoBlock_WOWS.Click += new System.Windows.RoutedEventHandler(this.ReportViewButton_Click);
            return;
            case 228:
            this.ButtonRepairInfoBlock_WOWS = ((System.Windows.Controls.Button)(target));
            return;
            case 229:
            this.GridCheckProgress_WOWS = ((System.Windows.Controls.Grid)(target));
            return;
            case 230:
            this.ProgressBarForCheck_WOWS = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 231:
            this.TextBlockProgressInfo_WOWS = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 232:
            this.TextBlockProgressInfoPercent_WOWS = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 233:
            this.ButtonPause_WOWS = ((System.Windows.Controls.Button)(target));
            this.ButtonPause_WOWS.Click += new System.Windows.RoutedEventHandler(this.ButtonPause_Click);
            return;
            case 234:
            this.TabItemWoWp = ((System.Windows.Controls.TabItem)(target));
            return;
            case 235:
            this.GridWoWp = ((System.Windows.Controls.Grid)(target));
            this.GridWoWp.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.GridForWindowMove_MouseLeftButtonDown);
            return;
            case 236:
            this.textBlockWoWp = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 237:
            this.GridSettings_WOWP = ((System.Windows.Controls.Grid)(target));
            return;
            case 238:
            this.TogleButtonSettings_WOWP = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 239:
            this.ExpanderSettings_WOWP = ((System.Windows.Controls.Expander)(target));
            return;
            case 240:
            this.TogleButtonClientInfo_WOWP = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 241:
            this.ExpanderClientInfo_WOWP = ((System.Windows.Controls.Expander)(target));
            return;
            case 242:
            ((System.Windows.Controls.StackPanel)(target)).PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_PreviewMouseWheel);
            ((System.Windows.Controls.StackPanel)(target)).MouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_MouseWheel);
            return;
            case 243:
            this.ListBoxClientInfo_WOWP = ((System.Windows.Controls.ListBox)(target));
            this.ListBoxClientInfo_WOWP.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ListBoxClientInfo_WOWP_SelectionChanged);
            this.ListBoxClientInfo_WOWP.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.ListBoxClientInfo_WOWP_PreviewMouseLeftButtonDown);
            return;
            case 244:
            this.GridLinks_WOWP = ((System.Windows.Controls.Grid)(target));
            return;
            case 245:
            this.TogleButtonLinks_WOWP = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 246:
            this.ExpanderLinks_WOWP = ((System.Windows.Controls.Expander)(target));
            return;
            case 247:
            this.TextBoxKnownBase_WOWP = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxKnownBase_WOWP.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 249:
            this.FB_WOWP = ((System.Windows.Controls.ContentControl)(target));
            this.FB_WOWP.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 250:
            this.Vk_WOWP = ((System.Windows.Controls.ContentControl)(target));
            this.Vk_WOWP.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 251:
            this.Twit_WOWP = ((System.Windows.Controls.ContentControl)(target));
            this.Twit_WOWP.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 252:
            this.Youtube_WOWP = ((System.Windows.Controls.ContentControl)(target));
            this.Youtube_WOWP.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 253:
            this.Instagram_WOWP = ((System.Windows.Controls.ContentControl)(target));
            this.Instagram_WOWP.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 254:
            this.Twitch_WOWP = ((System.Windows.Controls.ContentControl)(target));
            this.Twitch_WOWP.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 255:
            this.TextBlockSystemParam_WOWP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 256:
            ((System.Windows.Controls.StackPanel)(target)).PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_PreviewMouseWheel);
            ((System.Windows.Controls.StackPanel)(target)).MouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_MouseWheel);
            return;
            case 257:
            this.TextBlockOSInfo_WOWP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 258:
            this.GridOSVersion_WOWP = ((System.Windows.Controls.Grid)(target));
            return;
            case 259:
            this.TextBlockOSName_WOWP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 260:
            this.TextBlockProcessorInfo_WOWP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 261:
            this.GridProcessor_WOWP = ((System.Windows.Controls.Grid)(target));
            return;
            case 262:
            this.TextBlockProcessorName_WOWP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 263:
            this.TextBlockCpuClock_WOWP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 264:
            this.RunCpuClockInfo_WOWP = ((System.Windows.Documents.Run)(target));
            return;
            case 265:
            this.TextBlockRAMInfo_WOWP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 266:
            this.GridRAM_WOWP = ((System.Windows.Controls.Grid)(target));
            return;
            case 267:
            this.TextBlockRAM_WOWP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 268:
            this.TextBlockVideoCardsInfo_WOWP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 269:
            this.ListBoxVideoCards_WOWP = ((System.Windows.Controls.ListBox)(target));
            return;
            case 270:
            this.TextBlockGenConformConfig_WOWP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 271:
            this.TextBlockClientPahInfo_WOWP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 272:
            this.TextBlockClientPah_WOWP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 273:
            this.TextBlockClientCheckSettings_WOWP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 274:
            this.CheckBoxcheckClient_WOWP = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 275:
            this.CheckBoxCheckFirewall_WOWP = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 276:
            this.CheckBoxCheckPathPing_WOWP = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 277:
            this.TextBoxLog_WOWP = ((System.Windows.Controls.TextBox)(target));
            return;
            case 278:
            this.TextBlockSensorsInf_WOWP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 279:
            this.GridButtonCheckStart_WOWP = ((System.Windows.Controls.Grid)(target));
            return;
            case 280:
            this.GridWithButtonCheckStart_WOWP = ((System.Windows.Controls.Grid)(target));
            return;
            case 281:
            this.ButonCheckStart_WOWP = ((System.Windows.Controls.Button)(target));
            this.ButonCheckStart_WOWP.Click += new System.Windows.RoutedEventHandler(this.ButtonCheckStart_Click);
            return;
            case 282:
            this.TogleButtonCheckStart_WOWP = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 283:
            this.ExpanderStartToolTip_WOWP = ((System.Windows.Controls.Expander)(target));
            return;
            case 284:
            this.TextBoxOpenReport_WOWP = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxOpenReport_WOWP.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenReport_PreviewMouseLeftButtonDown);
            return;
            case 285:
            this.TextBoxViewReport_WOWP = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxViewReport_WOWP.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxViewReport_PreviewMouseLeftButtonDown);
            return;
            case 286:
            this.TextBoxCheckRestart_WOWP = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxCheckRestart_WOWP.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxCheckRestart_PreviewMouseLeftButtonDown);
            return;
            case 287:
            this.GridInfoBlock_WOWP = ((System.Windows.Controls.Grid)(target));
            return;
            case 288:
            this.BorderInfoBlock_WOWP = ((System.Windows.Controls.Border)(target));
            return;
            case 289:
            this.PathArrowInfoBlock_WOWP = ((System.Windows.Shapes.Path)(target));
            return;
            case 290:
            this.IconInfoBlock_WOWP = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 291:
            this.TextBlockInfoBlock_WOWP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 292:
            this.RunBlockInfoBlock_WOWP = ((System.Windows.Documents.Run)(target));
            return;
            case 293:
            ((System.Windows.Documents.Run)(target)).PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.RunQueueLink_PreviewMouseLeftButtonDown);
            return;
            case 294:
            this.BorderLineInfoBlock_WOWP = ((System.Windows.Controls.Border)(target));
            return;
            case 295:
            this.ButtonStart_WOWP = ((System.Windows.Controls.Button)(target));
            this.ButtonStart_WOWP.Click += new System.Windows.RoutedEventHandler(this.ButtonStart_Click);
            return;
            case 296:
            this.ButtonReportViewInfoBlock_WOWP = ((System.Windows.Controls.Button)(target));
            this.ButtonReportViewInfoBlock_WOWP.Click += new System.Windows.RoutedEventHandler(this.ReportViewButton_Click);
            return;
            case 297:
            this.ButtonRepairInfoBlock_WOWP = ((System.Windows.Controls.Button)(target));
            return;
            case 298:
            this.GridCheckProgress_WOWP = ((System.Windows.Controls.Grid)(target));
            return;
            case 299:
            this.ProgressBarForCheck_WOWP = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 300:
            this.TextBlockProgressInfo_WOWP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 301:
            this.TextBlockProgressInfoPercent_WOWP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 302:
            this.ButtonPause_WOWP = ((System.Windows.Controls.Button)(target));
            this.ButtonPause_WOWP.Click += new System.Windows.RoutedEventHandler(this.ButtonPause_Click);
            return;
            case 303:
            this.TabItemWOTBlitz = ((System.Windows.Controls.TabItem)(target));
            return;
            case 304:
            this.GridWOTBlitz = ((System.Windows.Controls.Grid)(target));
            this.GridWOTBlitz.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.GridForWindowMove_MouseLeftButtonDown);
            return;
            case 305:
            this.textBlockWOTBlitz = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 306:
            this.GridSettings_WOTBlitz = ((System.Windows.Controls.Grid)(target));
            return;
            case 307:
            this.TogleButtonSettings_WOTBlitz = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 308:
            this.ExpanderSettings_WOTBlitz = ((System.Windows.Controls.Expander)(target));
            return;
            case 309:
            this.TogleButtonClientInfo_WOTBlitz = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 310:
            this.ExpanderClientInfo_WOTBlitz = ((System.Windows.Controls.Expander)(target));
            return;
            case 311:
            ((System.Windows.Controls.StackPanel)(target)).PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_PreviewMouseWheel);
            ((System.Windows.Controls.StackPanel)(target)).MouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_MouseWheel);
            return;
            case 312:
            this.ListBoxClientInfo_WOTBlitz = ((System.Windows.Controls.ListBox)(target));
            this.ListBoxClientInfo_WOTBlitz.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ListBoxClientInfo_WOTBlitz_SelectionChanged);
            this.ListBoxClientInfo_WOTBlitz.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.ListBoxClientInfo_WOTBlitz_PreviewMouseLeftButtonDown);
            return;
            case 313:
            this.GridLinks_WOTBlitz = ((System.Windows.Controls.Grid)(target));
            return;
            case 314:
            this.TogleButtonLinks_WOTBlitz = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 315:
            this.ExpanderLinks_WOTBlitz = ((System.Windows.Controls.Expander)(target));
            return;
            case 316:
            this.TextBoxKnownBase_WOTBlitz = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxKnownBase_WOTBlitz.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 318:
            this.FB_WOTBlitz = ((System.Windows.Controls.ContentControl)(target));
            this.FB_WOTBlitz.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 319:
            this.Vk_WOTBlitz = ((System.Windows.Controls.ContentControl)(target));
            this.Vk_WOTBlitz.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 320:
            this.Twit_WOTBlitz = ((System.Windows.Controls.ContentControl)(target));
            this.Twit_WOTBlitz.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 321:
            this.Youtube_WOTBlitz = ((System.Windows.Controls.ContentControl)(target));
            this.Youtube_WOTBlitz.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 322:
            this.Instagram_WOTBlitz = ((System.Windows.Controls.ContentControl)(target));
            this.Instagram_WOTBlitz.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 323:
            this.Twitch_WOTBlitz = ((System.Windows.Controls.ContentControl)(target));
            this.Twitch_WOTBlitz.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 324:
            this.TextBlockSystemParam_WOTBlitz = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 325:
            ((System.Windows.Controls.StackPanel)(target)).PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_PreviewMouseWheel);
            ((System.Windows.Controls.StackPanel)(target)).MouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_MouseWheel);
            return;
            case 326:
            this.TextBlockOSInfo_WOTBlitz = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 327:
            this.GridOSVersion_WOTBlitz = ((System.Windows.Controls.Grid)(target));
            return;
            case 328:
            this.TextBlockOSName_WOTBlitz = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 329:
            this.TextBlockProcessorInfo_WOTBlitz = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 330:
            this.GridProcessor_WOTBlitz = ((System.Windows.Controls.Grid)(target));
            return;
            case 331:
            this.TextBlockProcessorName_WOTBlitz = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 332:
            this.TextBlockCpuClock_WOTBlitz = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 333:
            this.RunCpuClockInfo_WOTBlitz = ((System.Windows.Documents.Run)(target));
            return;
            case 334:
            this.TextBlockRAMInfo_WOTBlitz = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 335:
            this.GridRAM_WOTBlitz = ((System.Windows.Controls.Grid)(target));
            return;
            case 336:
            this.TextBlockRAM_WOTBlitz = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 337:
            this.TextBlockVideoCardsInfo_WOTBlitz = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 338:
            this.ListBoxVideoCards_WOTBlitz = ((System.Windows.Controls.ListBox)(target));
            return;
            case 339:
            this.TextBlockGenConformConfig_WOTBlitz = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 340:
            this.TextBlockClientPahInfo_WOTBlitz = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 341:
            this.TextBlockClientPah_WOTBlitz = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 342:
            this.TextBlockClientCheckSettings_WOTBlitz = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 343:
            this.CheckBoxcheckClient_WOTBlitz = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 344:
            this.CheckBoxCheckFirewall_WOTBlitz = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 345:
            this.CheckBoxCheckPathPing_WOTBlitz = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 346:
            this.TextBoxLog_WOTBlitz = ((System.Windows.Controls.TextBox)(target));
            return;
            case 347:
            this.TextBlockSensorsInf_WOTBlitz = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 348:
            this.GridButtonCheckStart_WOTBlitz = ((System.Windows.Controls.Grid)(target));
            return;
            case 349:
            this.GridWithButtonCheckStart_WOTBlitz = ((System.Windows.Controls.Grid)(target));
            return;
            case 350:
            this.ButonCheckStart_WOTBlitz = ((System.Windows.Controls.Button)(target));
            this.ButonCheckStart_WOTBlitz.Click += new System.Windows.RoutedEventHandler(this.ButtonCheckStart_Click);
            return;
            case 351:
            this.TogleButtonCheckStart_WOTBlitz = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 352:
            this.ExpanderStartToolTip_WOTBlitz = ((System.Windows.Controls.Expander)(target));
            return;
            case 353:
            this.TextBoxOpenReport_WOTBlitz = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxOpenReport_WOTBlitz.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenReport_PreviewMouseLeftButtonDown);
            return;
            case 354:
            this.TextBoxViewReport_WOTBlitz = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxViewReport_WOTBlitz.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxViewReport_PreviewMouseLeftButtonDown);
            return;
            case 355:
            this.TextBoxCheckRestart_WOTBlitz = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxCheckRestart_WOTBlitz.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxCheckRestart_PreviewMouseLeftButtonDown);
            return;
            case 356:
            this.GridInfoBlock_WOTBlitz = ((System.Windows.Controls.Grid)(target));
            return;
            case 357:
            this.BorderInfoBlock_WOTBlitz = ((System.Windows.Controls.Border)(target));
            return;
            case 358:
            this.PathArrowInfoBlock_WOTBlitz = ((System.Windows.Shapes.Path)(target));
            return;
            case 359:
            this.IconInfoBlock_WOTBlitz = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 360:
            this.TextBlockInfoBlock_WOTBlitz = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 361:
            this.RunBlockInfoBlock_WOTBlitz = ((System.Windows.Documents.Run)(target));
            return;
            case 362:
            ((System.Windows.Documents.Run)(target)).PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.RunQueueLink_PreviewMouseLeftButtonDown);
            return;
            case 363:
            this.BorderLineInfoBlock_WOTBlitz = ((System.Windows.Controls.Border)(target));
            return;
            case 364:
            this.ButtonStart_WOTBlitz = ((System.Windows.Controls.Button)(target));
            this.ButtonStart_WOTBlitz.Click += new System.Windows.RoutedEventHandler(this.ButtonStart_Click);
            return;
            case 365:
            this.ButtonReportViewInfoBlock_WOTBlitz = ((System.Windows.Controls.Button)(target));
            this.ButtonReportViewInfoBlock_WOTBlitz.Click += new System.Windows.RoutedEventHandler(this.ReportViewButton_Click);
            return;
            case 366:
            this.ButtonRepairInfoBlock_WOTBlitz = ((System.Windows.Controls.Button)(target));
            return;
            case 367:
            this.GridCheckProgress_WOTBlitz = ((System.Windows.Controls.Grid)(target));
            return;
            case 368:
            this.ProgressBarForCheck_WOTBlitz = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 369:
            this.TextBlockProgressInfo_WOTBlitz = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 370:
            this.TextBlockProgressInfoPercent_WOTBlitz = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 371:
            this.ButtonPause_WOTBlitz = ((System.Windows.Controls.Button)(target));
            this.ButtonPause_WOTBlitz.Click += new System.Windows.RoutedEventHandler(this.ButtonPause_Click);
            return;
            case 372:
            this.TabItemTWA = ((System.Windows.Controls.TabItem)(target));
            return;
            case 373:
            this.GridTWA = ((System.Windows.Controls.Grid)(target));
            this.GridTWA.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.GridForWindowMove_MouseLeftButtonDown);
            return;
            case 374:
            this.textBlockTWA = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 375:
            this.GridSettings_TWA = ((System.Windows.Controls.Grid)(target));
            return;
            case 376:
            this.TogleButtonSettings_TWA = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 377:
            this.ExpanderSettings_TWA = ((System.Windows.Controls.Expander)(target));
            return;
            case 378:
            this.TogleButtonClientInfo_TWA = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 379:
            this.ExpanderClientInfo_TWA = ((System.Windows.Controls.Expander)(target));
            return;
            case 380:
            ((System.Windows.Controls.StackPanel)(target)).PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_PreviewMouseWheel);
            ((System.Windows.Controls.StackPanel)(target)).MouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_MouseWheel);
            return;
            case 381:
            this.ListBoxClientInfo_TWA = ((System.Windows.Controls.ListBox)(target));
            this.ListBoxClientInfo_TWA.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ListBoxClientInfo_TWA_SelectionChanged);
            this.ListBoxClientInfo_TWA.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.ListBoxClientInfo_TWA_PreviewMouseLeftButtonDown);
            return;
            case 382:
            this.GridLinks_TWA = ((System.Windows.Controls.Grid)(target));
            return;
            case 383:
            this.TogleButtonLinks_TWA = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 384:
            this.ExpanderLinks_TWA = ((System.Windows.Controls.Expander)(target));
            return;
            case 385:
            this.TextBoxKnownBase_TWA = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxKnownBase_TWA.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 387:
            this.FB_TWA = ((System.Windows.Controls.ContentControl)(target));
            this.FB_TWA.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 388:
            this.Vk_TWA = ((System.Windows.Controls.ContentControl)(target));
            this.Vk_TWA.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 389:
            this.Twit_TWA = ((System.Windows.Controls.ContentControl)(target));
            this.Twit_TWA.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 390:
            this.Youtube_TWA = ((System.Windows.Controls.ContentControl)(target));
            this.Youtube_TWA.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 391:
            this.Instagram_TWA = ((System.Windows.Controls.ContentControl)(target));
            this.Instagram_TWA.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 392:
            this.Twitch_TWA = ((System.Windows.Controls.ContentControl)(target));
            this.Twitch_TWA.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 393:
            this.TextBlockSystemParam_TWA = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 394:
            ((System.Windows.Controls.StackPanel)(target)).PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_PreviewMouseWheel);
            ((System.Windows.Controls.StackPanel)(target)).MouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_MouseWheel);
            return;
            case 395:
            this.TextBlockOSInfo_TWA = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 396:
            this.GridOSVersion_TWA = ((System.Windows.Controls.Grid)(target));
            return;
            case 397:
            this.TextBlockOSName_TWA = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 398:
            this.TextBlockProcessorInfo_TWA = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 399:
            this.GridProcessor_TWA = ((System.Windows.Controls.Grid)(target));
            return;
            case 400:
            this.TextBlockProcessorName_TWA = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 401:
            this.TextBlockCpuClock_TWA = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 402:
            this.RunCpuClockInfo_TWA = ((System.Windows.Documents.Run)(target));
            return;
            case 403:
            this.TextBlockRAMInfo_TWA = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 404:
            this.GridRAM_TWA = ((System.Windows.Controls.Grid)(target));
            return;
            case 405:
            this.TextBlockRAM_TWA = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 406:
            this.TextBlockVideoCardsInfo_TWA = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 407:
            this.ListBoxVideoCards_TWA = ((System.Windows.Controls.ListBox)(target));
            return;
            case 408:
            this.TextBlockGenConformConfig_TWA = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 409:
            this.TextBlockClientPahInfo_TWA = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 410:
            this.TextBlockClientPah_TWA = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 411:
            this.TextBlockClientCheckSettings_TWA = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 412:
            this.CheckBoxcheckClient_TWA = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 413:
            this.CheckBoxCheckFirewall_TWA = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 414:
            this.CheckBoxCheckPathPing_TWA = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 415:
            this.TextBoxLog_TWA = ((System.Windows.Controls.TextBox)(target));
            return;
            case 416:
            this.TextBlockSensorsInf_TWA = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 417:
            this.GridButtonCheckStart_TWA = ((System.Windows.Controls.Grid)(target));
            return;
            case 418:
            this.GridWithButtonCheckStart_TWA = ((System.Windows.Controls.Grid)(target));
            return;
            case 419:
            this.ButonCheckStart_TWA = ((System.Windows.Controls.Button)(target));
            this.ButonCheckStart_TWA.Click += new System.Windows.RoutedEventHandler(this.ButtonCheckStart_Click);
            return;
            case 420:
            this.TogleButtonCheckStart_TWA = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 421:
            this.ExpanderStartToolTip_TWA = ((System.Windows.Controls.Expander)(target));
            return;
            case 422:
            this.TextBoxOpenReport_TWA = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxOpenReport_TWA.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenReport_PreviewMouseLeftButtonDown);
            return;
            case 423:
            this.TextBoxViewReport_TWA = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxViewReport_TWA.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxViewReport_PreviewMouseLeftButtonDown);
            return;
            case 424:
            this.TextBoxCheckRestart_TWA = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxCheckRestart_TWA.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxCheckRestart_PreviewMouseLeftButtonDown);
            return;
            case 425:
            this.GridInfoBlock_TWA = ((System.Windows.Controls.Grid)(target));
            return;
            case 426:
            this.BorderInfoBlock_TWA = ((System.Windows.Controls.Border)(target));
            return;
            case 427:
            this.PathArrowInfoBlock_TWA = ((System.Windows.Shapes.Path)(target));
            return;
            case 428:
            this.IconInfoBlock_TWA = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 429:
            this.TextBlockInfoBlock_TWA = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 430:
            this.RunBlockInfoBlock_TWA = ((System.Windows.Documents.Run)(target));
            return;
            case 431:
            ((System.Windows.Documents.Run)(target)).PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.RunQueueLink_PreviewMouseLeftButtonDown);
            return;
            case 432:
            this.BorderLineInfoBlock_TWA = ((System.Windows.Controls.Border)(target));
            return;
            case 433:
            this.ButtonStart_TWA = ((System.Windows.Controls.Button)(target));
            this.ButtonStart_TWA.Click += new System.Windows.RoutedEventHandler(this.ButtonStart_Click);
            return;
            case 434:
            this.ButtonReportViewInfoBlock_TWA = ((System.Windows.Controls.Button)(target));
            this.ButtonReportViewInfoBlock_TWA.Click += new System.Windows.RoutedEventHandler(this.ReportViewButton_Click);
            return;
            case 435:
            this.ButtonRepairInfoBlock_TWA = ((System.Windows.Controls.Button)(target));
            return;
            case 436:
            this.GridCheckProgress_TWA = ((System.Windows.Controls.Grid)(target));
            return;
            case 437:
            this.ProgressBarForCheck_TWA = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 438:
            this.TextBlockProgressInfo_TWA = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 439:
            this.TextBlockProgressInfoPercent_TWA = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 440:
            this.ButtonPause_TWA = ((System.Windows.Controls.Button)(target));
            this.ButtonPause_TWA.Click += new System.Windows.RoutedEventHandler(this.ButtonPause_Click);
            return;
            case 441:
            this.TabItemCLBR = ((System.Windows.Controls.TabItem)(target));
            return;
            case 442:
            this.GridCLBR = ((System.Windows.Controls.Grid)(target));
            this.GridCLBR.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.GridForWindowMove_MouseLeftButtonDown);
            return;
            case 443:
            this.textBlockCLBR = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 444:
            this.GridSettings_CLBR = ((System.Windows.Controls.Grid)(target));
            return;
            case 445:
            this.TogleButtonSettings_CLBR = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 446:
            this.ExpanderSettings_CLBR = ((System.Windows.Controls.Expander)(target));
            return;
            case 447:
            this.TogleButtonClientInfo_CLBR = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 448:
            this.ExpanderClientInfo_CLBR = ((System.Windows.Controls.Expander)(target));
            return;
            case 449:
            ((System.Windows.Controls.StackPanel)(target)).PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_PreviewMouseWheel);
            ((System.Windows.Controls.StackPanel)(target)).MouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_MouseWheel);
            return;
            case 450:
            this.ListBoxClientInfo_CLBR = ((System.Windows.Controls.ListBox)(target));
            this.ListBoxClientInfo_CLBR.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ListBoxClientInfo_CLBR_SelectionChanged);
            this.ListBoxClientInfo_CLBR.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.ListBoxClientInfo_CLBR_PreviewMouseLeftButtonDown);
            return;
            case 451:
            this.GridLinks_CLBR = ((System.Windows.Controls.Grid)(target));
            return;
            case 452:
            this.TogleButtonLinks_CLBR = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 453:
            this.ExpanderLinks_CLBR = ((System.Windows.Controls.Expander)(target));
            return;
            case 454:
            this.TextBoxKnownBase_CLBR = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxKnownBase_CLBR.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 456:
            this.FB_CLBR = ((System.Windows.Controls.ContentControl)(target));
            this.FB_CLBR.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 457:
            this.Vk_CLBR = ((System.Windows.Controls.ContentControl)(target));
            this.Vk_CLBR.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 458:
            this.Twit_CLBR = ((System.Windows.Controls.ContentControl)(target));
            this.Twit_CLBR.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 459:
            this.Youtube_CLBR = ((System.Windows.Controls.ContentControl)(target));
            this.Youtube_CLBR.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 460:
            this.Instagram_CLBR = ((System.Windows.Controls.ContentControl)(target));
            this.Instagram_CLBR.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 461:
            this.Twitch_CLBR = ((System.Windows.Controls.ContentControl)(target));
            this.Twitch_CLBR.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 462:
            this.TextBlockSystemParam_CLBR = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 463:
            ((System.Windows.Controls.StackPanel)(target)).PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_PreviewMouseWheel);
            ((System.Windows.Controls.StackPanel)(target)).MouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_MouseWheel);
            return;
            case 464:
            this.TextBlockOSInfo_CLBR = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 465:
            this.GridOSVersion_CLBR = ((System.Windows.Controls.Grid)(target));
            return;
            case 466:
            this.TextBlockOSName_CLBR = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 467:
            this.TextBlockProcessorInfo_CLBR = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 468:
            this.GridProcessor_CLBR = ((System.Windows.Controls.Grid)(target));
            return;
            case 469:
            this.TextBlockProcessorName_CLBR = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 470:
            this.TextBlockCpuClock_CLBR = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 471:
            this.RunCpuClockInfo_CLBR = ((System.Windows.Documents.Run)(target));
            return;
            case 472:
            this.TextBlockRAMInfo_CLBR = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 473:
            this.GridRAM_CLBR = ((System.Windows.Controls.Grid)(target));
            return;
            case 474:
            this.TextBlockRAM_CLBR = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 475:
            this.TextBlockVideoCardsInfo_CLBR = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 476:
            this.ListBoxVideoCards_CLBR = ((System.Windows.Controls.ListBox)(target));
            return;
            case 477:
            this.TextBlockGenConformConfig_CLBR = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 478:
            this.TextBlockClientPahInfo_CLBR = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 479:
            this.TextBlockClientPah_CLBR = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 480:
            this.TextBlockClientCheckSettings_CLBR = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 481:
            this.CheckBoxcheckClient_CLBR = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 482:
            this.CheckBoxCheckFirewall_CLBR = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 483:
            this.CheckBoxCheckPathPing_CLBR = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 484:
            this.TextBoxLog_CLBR = ((System.Windows.Controls.TextBox)(target));
            return;
            case 485:
            this.TextBlockSensorsInf_CLBR = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 486:
            this.GridButtonCheckStart_CLBR = ((System.Windows.Controls.Grid)(target));
            return;
            case 487:
            this.GridWithButtonCheckStart_CLBR = ((System.Windows.Controls.Grid)(target));
            return;
            case 488:
            this.ButonCheckStart_CLBR = ((System.Windows.Controls.Button)(target));
            this.ButonCheckStart_CLBR.Click += new System.Windows.RoutedEventHandler(this.ButtonCheckStart_Click);
            return;
            case 489:
            this.TogleButtonCheckStart_CLBR = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 490:
            this.ExpanderStartToolTip_CLBR = ((System.Windows.Controls.Expander)(target));
            return;
            case 491:
            this.TextBoxOpenReport_CLBR = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxOpenReport_CLBR.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenReport_PreviewMouseLeftButtonDown);
            return;
            case 492:
            this.TextBoxViewReport_CLBR = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxViewReport_CLBR.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxViewReport_PreviewMouseLeftButtonDown);
            return;
            case 493:
            this.TextBoxCheckRestart_CLBR = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxCheckRestart_CLBR.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxCheckRestart_PreviewMouseLeftButtonDown);
            return;
            case 494:
            this.GridInfoBlock_CLBR = ((System.Windows.Controls.Grid)(target));
            return;
            case 495:
            this.BorderInfoBlock_CLBR = ((System.Windows.Controls.Border)(target));
            return;
            case 496:
            this.PathArrowInfoBlock_CLBR = ((System.Windows.Shapes.Path)(target));
            return;
            case 497:
            this.IconInfoBlock_CLBR = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 498:
            this.TextBlockInfoBlock_CLBR = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 499:
            this.RunBlockInfoBlock_CLBR = ((System.Windows.Documents.Run)(target));
            return;
            case 500:
            ((System.Windows.Documents.Run)(target)).PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.RunQueueLink_PreviewMouseLeftButtonDown);
            return;
            case 501:
            this.BorderLineInfoBlock_CLBR = ((System.Windows.Controls.Border)(target));
            return;
            case 502:
            this.ButtonStart_CLBR = ((System.Windows.Controls.Button)(target));
            this.ButtonStart_CLBR.Click += new System.Windows.RoutedEventHandler(this.ButtonStart_Click);
            return;
            case 503:
            this.ButtonReportViewInfoBlock_CLBR = ((System.Windows.Controls.Button)(target));
            this.ButtonReportViewInfoBlock_CLBR.Click += new System.Windows.RoutedEventHandler(this.ReportViewButton_Click);
            return;
            case 504:
            this.ButtonRepairInfoBlock_CLBR = ((System.Windows.Controls.Button)(target));
            return;
            case 505:
            this.GridCheckProgress_CLBR = ((System.Windows.Controls.Grid)(target));
            return;
            case 506:
            this.ProgressBarForCheck_CLBR = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 507:
            this.TextBlockProgressInfo_CLBR = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 508:
            this.TextBlockProgressInfoPercent_CLBR = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 509:
            this.ButtonPause_CLBR = ((System.Windows.Controls.Button)(target));
            this.ButtonPause_CLBR.Click += new System.Windows.RoutedEventHandler(this.ButtonPause_Click);
            return;
            case 510:
            this.TabItemAddClient = ((System.Windows.Controls.TabItem)(target));
            return;
            case 511:
            this.TabItemNetwork = ((System.Windows.Controls.TabItem)(target));
            return;
            case 512:
            this.GridSettings_NET = ((System.Windows.Controls.Grid)(target));
            return;
            case 513:
            this.TogleButtonSettings_NET = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 514:
            this.ExpanderSettings_NET = ((System.Windows.Controls.Expander)(target));
            return;
            case 515:
            this.TogleButtonClientInfo_NET = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 516:
            this.ExpanderClientInfo_NET = ((System.Windows.Controls.Expander)(target));
            return;
            case 517:
            ((System.Windows.Controls.StackPanel)(target)).PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_PreviewMouseWheel);
            ((System.Windows.Controls.StackPanel)(target)).MouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_MouseWheel);
            return;
            case 518:
            this.ListBoxClientInfo_NET = ((System.Windows.Controls.ListBox)(target));
            this.ListBoxClientInfo_NET.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.ListBoxClientInfo_NET_PreviewMouseLeftButtonDown);
            return;
            case 519:
            this.GridLinks_NET = ((System.Windows.Controls.Grid)(target));
            return;
            case 520:
            this.TogleButtonLinks_NET = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 521:
            this.ExpanderLinks_NET = ((System.Windows.Controls.Expander)(target));
            return;
            case 522:
            this.StackPanelLinks_NET = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 523:
            this.TextBoxKnownBase_NET = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxKnownBase_NET.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 525:
            this.LastBorderLineInLinks_NET = ((System.Windows.Controls.Border)(target));
            return;
            case 526:
            this.FB_NET = ((System.Windows.Controls.ContentControl)(target));
            this.FB_NET.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 527:
            this.Vk_NET = ((System.Windows.Controls.ContentControl)(target));
            this.Vk_NET.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 528:
            this.Twit_NET = ((System.Windows.Controls.ContentControl)(target));
            this.Twit_NET.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 529:
            this.Youtube_NET = ((System.Windows.Controls.ContentControl)(target));
            this.Youtube_NET.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 530:
            this.Instagram_NET = ((System.Windows.Controls.ContentControl)(target));
            this.Instagram_NET.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 531:
            this.Twitch_NET = ((System.Windows.Controls.ContentControl)(target));
            this.Twitch_NET.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 532:
            this.TextBlockListServersInfo_NET = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 533:
            ((System.Windows.Controls.StackPanel)(target)).PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_PreviewMouseWheel);
            ((System.Windows.Controls.StackPanel)(target)).MouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_MouseWheel);
            return;
            case 534:
            this.ListBoxServers = ((System.Windows.Controls.ListBox)(target));
            return;
            case 535:
            this.TextBlockServersInfo_NET = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 536:
            this.TextBlockClientPath_NET = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 537:
            this.TextBlockChartPah_NET = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 538:
            this.listViewMtr = ((System.Windows.Controls.ListView)(target));
            return;
            case 539:
            this.TextBlockResultInf_NET = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 540:
            this.GridButtonCheckStart_NET = ((System.Windows.Controls.Grid)(target));
            return;
            case 541:
            this.GridWithButtonCheckStart_NET = ((System.Windows.Controls.Grid)(target));
            return;
            case 542:
            this.ButonCheckStart_NET = ((System.Windows.Controls.Button)(target));
            this.ButonCheckStart_NET.Click += new System.Windows.RoutedEventHandler(this.ButtonCheckStart_Click);
            return;
            case 543:
            this.TogleButtonCheckStart_NET = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 544:
            this.ExpanderStartToolTip_NET = ((System.Windows.Controls.Expander)(target));
            return;
            case 545:
            this.TextBoxOpenReport_NET = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxOpenReport_NET.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenReport_PreviewMouseLeftButtonDown);
            return;
            case 546:
            this.TextBoxViewReport_NET = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxViewReport_NET.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxViewReport_PreviewMouseLeftButtonDown);
            return;
            case 547:
            this.TextBoxCheckRestart_NET = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxCheckRestart_NET.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxCheckRestart_PreviewMouseLeftButtonDown);
            return;
            case 548:
            this.GridInfoBlock_NET = ((System.Windows.Controls.Grid)(target));
            return;
            case 549:
            this.BorderInfoBlock_NET = ((System.Windows.Controls.Border)(target));
            return;
            case 550:
            this.PathArrowInfoBlock_NET = ((System.Windows.Shapes.Path)(target));
            return;
            case 551:
            this.IconInfoBlock_NET = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 552:
            this.TextBlockInfoBlock_NET = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 553:
            this.RunBlockInfoBlock_NET = ((System.Windows.Documents.Run)(target));
            return;
            case 554:
            ((System.Windows.Documents.Run)(target)).PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.RunQueueLink_PreviewMouseLeftButtonDown);
            return;
            case 555:
            this.BorderLineInfoBlock_NET = ((System.Windows.Controls.Border)(target));
            return;
            case 556:
            this.ButtonStart_NET = ((System.Windows.Controls.Button)(target));
            this.ButtonStart_NET.Click += new System.Windows.RoutedEventHandler(this.ButtonStart_Click);
            return;
            case 557:
            this.ButtonReportViewInfoBlock_NET = ((System.Windows.Controls.Button)(target));
            this.ButtonReportViewInfoBlock_NET.Click += new System.Windows.RoutedEventHandler(this.ReportViewButton_Click);
            return;
            case 558:
            this.ButtonRepairInfoBlock_NET = ((System.Windows.Controls.Button)(target));
            return;
            case 559:
            this.GridCheckProgress_NET = ((System.Windows.Controls.Grid)(target));
            return;
            case 560:
            this.ProgressBarForCheck_NET = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 561:
            this.TextBlockProgressInfo_NET = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 562:
            this.RunProgressInfoBlock_NET = ((System.Windows.Documents.Run)(target));
            return;
            case 563:
            ((System.Windows.Documents.Run)(target)).PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.RunQueueLink_PreviewMouseLeftButtonDown);
            return;
            case 564:
            ((System.Windows.Documents.Run)(target)).PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.RunQueueLink_PreviewMouseLeftButtonDown);
            return;
            case 565:
            this.TextBlockProgressInfoPercent_NET = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 566:
            this.ButtonPause_NET = ((System.Windows.Controls.Button)(target));
            this.ButtonPause_NET.Click += new System.Windows.RoutedEventHandler(this.ButtonPause_Click);
            return;
            case 567:
            this.TogleTableChart_NET = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 568:
            this.TogleGraphChart_NET = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 569:
            this.TogleMapChart_NET = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 570:
            this.TabItemVewReports = ((System.Windows.Controls.TabItem)(target));
            return;
            case 571:
            this.GridSettings_REP = ((System.Windows.Controls.Grid)(target));
            return;
            case 572:
            this.TogleButtonSettings_REP = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 573:
            this.ExpanderSettings_REP = ((System.Windows.Controls.Expander)(target));
            return;
            case 574:
            this.TogleButtonClientInfo_REP = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 575:
            this.ExpanderClientInfo_REP = ((System.Windows.Controls.Expander)(target));
            return;
            case 576:
            ((System.Windows.Controls.StackPanel)(target)).PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_PreviewMouseWheel);
            ((System.Windows.Controls.StackPanel)(target)).MouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_MouseWheel);
            return;
            case 577:
            this.ListBoxClientInfo_REP = ((System.Windows.Controls.ListBox)(target));
            this.ListBoxClientInfo_REP.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.ListBoxClientInfo_REP_PreviewMouseLeftButtonDown);
            return;
            case 578:
            this.GridLinks_REP = ((System.Windows.Controls.Grid)(target));
            return;
            case 579:
            this.TogleButtonLinks_REP = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 580:
            this.ExpanderLinks_REP = ((System.Windows.Controls.Expander)(target));
            return;
            case 581:
            this.StackPanelLinks_REP = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 582:
            this.TextBoxKnownBase_REP = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxKnownBase_REP.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 584:
            this.LastBorderLineInLinks_REP = ((System.Windows.Controls.Border)(target));
            return;
            case 585:
            this.FB_REP = ((System.Windows.Controls.ContentControl)(target));
            this.FB_REP.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 586:
            this.Vk_REP = ((System.Windows.Controls.ContentControl)(target));
            this.Vk_REP.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 587:
            this.Twit_REP = ((System.Windows.Controls.ContentControl)(target));
            this.Twit_REP.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 588:
            this.Youtube_REP = ((System.Windows.Controls.ContentControl)(target));
            this.Youtube_REP.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 589:
            this.Instagram_REP = ((System.Windows.Controls.ContentControl)(target));
            this.Instagram_REP.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 590:
            this.Twitch_REP = ((System.Windows.Controls.ContentControl)(target));
            this.Twitch_REP.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 591:
            this.TextBlockReportCreated_REP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 592:
            this.RunBlockReportCreated_REP = ((System.Windows.Documents.Run)(target));
            return;
            case 593:
            ((System.Windows.Controls.StackPanel)(target)).PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_PreviewMouseWheel);
            ((System.Windows.Controls.StackPanel)(target)).MouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_MouseWheel);
            return;
            case 594:
            this.TreeViewLogs = ((System.Windows.Controls.TreeView)(target));
            this.TreeViewLogs.SelectedItemChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.TreeViewLogs_SelectedItemChanged);
            return;
            case 595:
            this.TreeViewItemDamageClientFiles = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 596:
            this.TreeViewItemDamageLocalFiles = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 597:
            this.TreeViewItemDamageLoncherFiles = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 598:
            this.TreeViewItemExtraneousFiles = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 599:
            this.TreeViewItemModsFiles = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 600:
            this.TreeViewItemInternalReports = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 601:
            this.TreeViewItemTalnoNorLog = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 602:
            this.TreeViewItemPythonLog = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 603:
            this.TreeViewItemTWALogs = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 604:
            this.TreeViewItemCaliberLogs = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 605:
            this.TreeViewItemVersionXml = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 606:
            this.TreeViewItemApp_typeXml = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 607:
            this.TreeViewItemClientRunnerLog = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 608:
            this.TreeViewItemEngineConfigXml = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 609:
            this.TreeViewItemGuiUrlsXml = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 610:
            this.TreeViewItemLocaleConfigXml = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 611:
            this.TreeViewItemNodeDebugLog = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 612:
            this.TreeViewItemCrashesWows = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 613:
            this.TreeViewItemDumpsWows = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 614:
            this.TreeViewItemPreferencesXml = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 615:
            this.TreeViewItemPreferencesXmlBak = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 616:
            this.TreeViewItemLauncherReports = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 617:
            this.TreeViewItemLauncherCfg = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 618:
            this.TreeViewItemLauncherLog = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 619:
            this.TreeViewItemLauncherLogBak = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 620:
            this.TreeViewItemEVRETIAReports = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 621:
            this.TreeViewItemMetadataXml = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 622:
            this.TreeViewItemGameInfoXml = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 623:
            this.TreeViewItemGameInfoXmlBak = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 624:
            this.TreeViewItemEVRETIANotificationsXml = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 625:
            this.TreeViewItemEVRETIAPreferencesXml = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 626:
            this.TreeViewItemEVRETIAPreferencesXmlBak = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 627:
            this.TreeViewItemEVRETIAReportingCfg = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 628:
            this.TreeViewItemEVRETIAVersionXml = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 629:
            this.TreeViewItemEVRETIALog = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 630:
            this.TreeViewItemSteamReports = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 631:
            this.TreeViewItemAppmanifest = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 632:
            this.TreeViewItemExternalReports = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 633:
            this.TreeViewItemDXDiagLog = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 634:
            this.TreeViewItemProcessLog = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 635:
            this.TreeViewItemInstProgramsLog = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 636:
            this.TreeViewItemWindowsEventLog = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 637:
            this.TreeViewItemNetworkReports = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 638:
            this.TreeViewItemNetworkDiagLog = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 639:
            this.TreeViewItemServersLog = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 640:
            this.TreeViewItemTracertLog = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 641:
            this.TreeViewItemIPConfigLog = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 642:
            this.TreeViewItemPingMTULog = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 643:
            this.TreeViewItemConnectionsLog = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 644:
            this.TextBlockReportsInfo_REP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 645:
            this.TextBlockReportFile_REP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 646:
            this.ComboBoxReportsList_REP = ((System.Windows.Controls.ComboBox)(target));
            this.ComboBoxReportsList_REP.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ComboBoxReportsList_REP_SelectionChanged);
            return;
            case 647:
            this.TextBlockChartPah_REP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 648:
            this.StackPanelServersList = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 649:
            this.TextBlockReportLogListName = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 650:
            this.ComboBoxServersList = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 651:
            this.ComboBoxLogList = ((System.Windows.Controls.ComboBox)(target));
            this.ComboBoxLogList.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ComboBoxLogList_SelectionChanged);
            return;
            case 652:
            this.TextBoxReportLog = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxReportLog.AddHandler(System.Windows.Input.CommandManager.PreviewExecutedEvent, new System.Windows.Input.ExecutedRoutedEventHandler(this.TextBoxReportLog_PreviewExecuted));
            return;
            case 653:
            this.ListBoxReportLog = ((System.Windows.Controls.ListBox)(target));
            return;
            case 654:
            this.listViewMtr_REP = ((System.Windows.Controls.ListView)(target));
            return;
            case 655:
            this.TextBlockResultInf_REP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 656:
            this.GridButtonSendReport_REP = ((System.Windows.Controls.Grid)(target));
            return;
            case 657:
            this.GridWithButtonSendReport_REP = ((System.Windows.Controls.Grid)(target));
            return;
            case 658:
            this.ButonSendReport_REP = ((System.Windows.Controls.Button)(target));
            this.ButonSendReport_REP.Click += new System.Windows.RoutedEventHandler(this.ButonSendReport_REP_Click);
            return;
            case 659:
            this.TogleButtonSendReport_REP = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 660:
            this.ExpanderSendReportToolTip_REP = ((System.Windows.Controls.Expander)(target));
            return;
            case 661:
            this.TextBoxOpenReport_REP = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxOpenReport_REP.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenReport_PreviewMouseLeftButtonDown);
            return;
            case 662:
            this.TextBoxOpenFolder_REP = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxOpenFolder_REP.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenFolder_REP_PreviewMouseLeftButtonDown);
            return;
            case 663:
            this.GridInfoBlock_REP = ((System.Windows.Controls.Grid)(target));
            return;
            case 664:
            this.BorderInfoBlock_REP = ((System.Windows.Controls.Border)(target));
            return;
            case 665:
            this.PathArrowInfoBlock_REP = ((System.Windows.Shapes.Path)(target));
            return;
            case 666:
            this.IconInfoBlock_REP = ((System.Windows.Controls.ContentControl)(target));
            return;
            case 667:
            this.TextBlockInfoBlock_REP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 668:
            this.RunBlockInfoBlock_REP = ((System.Windows.Documents.Run)(target));
            return;
            case 669:
            ((System.Windows.Documents.Run)(target)).PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.RunQueueLink_PreviewMouseLeftButtonDown);
            return;
            case 670:
            this.BorderLineInfoBlock_REP = ((System.Windows.Controls.Border)(target));
            return;
            case 671:
            this.ButtonStart_REP = ((System.Windows.Controls.Button)(target));
            return;
            case 672:
            this.ButtonReportViewInfoBlock_REP = ((System.Windows.Controls.Button)(target));
            return;
            case 673:
            this.ButtonRepairInfoBlock_REP = ((System.Windows.Controls.Button)(target));
            return;
            case 674:
            this.GridCheckProgress_REP = ((System.Windows.Controls.Grid)(target));
            return;
            case 675:
            this.ProgressBarForCheck_REP = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 676:
            this.TextBlockProgressInfo_REP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 677:
            this.TextBlockProgressInfoPercent_REP = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 678:
            this.ButtonPause__REP = ((System.Windows.Controls.Button)(target));
            return;
            case 679:
            this.TogleTableChart_REP = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 680:
            this.TogleGraphChart_REP = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 681:
            this.TogleMapChart_REP = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 682:
            this.GridForMinimize = ((System.Windows.Controls.Grid)(target));
            this.GridForMinimize.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.GridForMinimize_MouseLeftButtonDown);
            return;
            case 683:
            this.MinimizeIcon = ((System.Windows.Shapes.Path)(target));
            return;
            case 684:
            this.GridForCloseApp = ((System.Windows.Controls.Grid)(target));
            this.GridForCloseApp.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.GridForCloseApp_MouseLeftButtonDown);
            return;
            case 685:
            this.CloseAppIcon = ((System.Windows.Shapes.Path)(target));
            return;
            case 686:
            this.resizeGrip = ((System.Windows.Controls.Primitives.ResizeGrip)(target));
            this.resizeGrip.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.WindowResize);
            return;
            case 687:
            this.BlockGrid = ((System.Windows.Controls.Grid)(target));
            this.BlockGrid.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.BlockGrid_MouseLeftButtonDown);
            return;
            case 688:
            this.tabControlLeftMenu = ((System.Windows.Controls.TabControl)(target));
            this.tabControlLeftMenu.Loaded += new System.Windows.RoutedEventHandler(this.tabControlLeftMenu_Loaded);
            this.tabControlLeftMenu.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.tabControlLeftMenu_SelectionChanged);
            return;
            case 689:
            this.TabItemAplication = ((System.Windows.Controls.TabItem)(target));
            this.TabItemAplication.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TabItem_PreviewMouseLeftButtonDown_LeftMenuAnimation);
            return;
            case 690:
            this.GridForAplicationIcon = ((System.Windows.Controls.Grid)(target));
            return;
            case 691:
            this.TextBoxAbout = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxAbout.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxAbout_PreviewMouseLeftButtonDown);
            return;
            case 692:
            this.TextBoxWgNet = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxWgNet.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 693:
            this.TextBoxWiki = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxWiki.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 694:
            this.TextBoxSupport = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxSupport.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 695:
            this.TextBoxRegistration = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxRegistration.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 696:
            this.FB_MainMenu = ((System.Windows.Controls.ContentControl)(target));
            this.FB_MainMenu.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 697:
            this.Vk_MainMenu = ((System.Windows.Controls.ContentControl)(target));
            this.Vk_MainMenu.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 698:
            this.Twit_MainMenu = ((System.Windows.Controls.ContentControl)(target));
            this.Twit_MainMenu.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 699:
            this.Youtube_MainMenu = ((System.Windows.Controls.ContentControl)(target));
            this.Youtube_MainMenu.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 700:
            this.Instagram_MainMenu = ((System.Windows.Controls.ContentControl)(target));
            this.Instagram_MainMenu.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 701:
            this.Twitch_MainMenu = ((System.Windows.Controls.ContentControl)(target));
            this.Twitch_MainMenu.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 702:
            this.TabItemNotifications = ((System.Windows.Controls.TabItem)(target));
            this.TabItemNotifications.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TabItem_PreviewMouseLeftButtonDown_LeftMenuAnimation);
            return;
            case 703:
            this.GridForNotificationsIcon = ((System.Windows.Controls.Grid)(target));
            return;
            case 704:
            ((System.Windows.Controls.StackPanel)(target)).PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_PreviewMouseWheel);
            ((System.Windows.Controls.StackPanel)(target)).MouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.StackPanel_MouseWheel);
            return;
            case 705:
            this.ListBoxQoueue = ((System.Windows.Controls.ListBox)(target));
            this.ListBoxQoueue.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ListBoxQoueue_SelectionChanged);
            this.ListBoxQoueue.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.ListBoxQoueue_PreviewMouseDown);
            return;
            case 709:
            this.button3 = ((System.Windows.Controls.Button)(target));
            return;
            case 710:
            this.TabItemSettings = ((System.Windows.Controls.TabItem)(target));
            this.TabItemSettings.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TabItem_PreviewMouseLeftButtonDown_LeftMenuAnimation);
            return;
            case 711:
            this.GridForSettingsIcon = ((System.Windows.Controls.Grid)(target));
            return;
            case 712:
            this.StackPanelSettings = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 713:
            this.ExpanderGeneral = ((System.Windows.Controls.Expander)(target));
            this.ExpanderGeneral.Expanded += new System.Windows.RoutedEventHandler(this.ExpanderGeneral_Expanded);
            return;
            case 714:
            this.TextBlockInterfaceLanguage = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 715:
            this.ComboBoxLangChange = ((System.Windows.Controls.ComboBox)(target));
            this.ComboBoxLangChange.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.comboBoxLangChange_SelectionChanged);
            return;
            case 716:
            this.ComboBoxItemRussianLang = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 717:
            this.ComboBoxItemEnglishLang = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 718:
            this.DrawingLayer = ((System.Windows.Media.DrawingGroup)(target));
            return;
            case 719:
            this.stripe = ((System.Windows.Media.GeometryDrawing)(target));
            return;
            case 720:
            this.stripe_1_ = ((System.Windows.Media.GeometryDrawing)(target));
            return;
            case 721:
            this.stripe_2_ = ((System.Windows.Media.GeometryDrawing)(target));
            return;
            case 722:
            this.stripe_3_ = ((System.Windows.Media.GeometryDrawing)(target));
            return;
            case 723:
            this.stripe_4_ = ((System.Windows.Media.GeometryDrawing)(target));
            return;
            case 724:
            this.stripe_5_ = ((System.Windows.Media.GeometryDrawing)(target));
            return;
            case 725:
            this.stripe_6_ = ((System.Windows.Media.GeometryDrawing)(target));
            return;
            case 726:
            this.ComboBoxItemZhCnLang = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 727:
            this.ExpanderUpdates = ((System.Windows.Controls.Expander)(target));
            this.ExpanderUpdates.Expanded += new System.Windows.RoutedEventHandler(this.ExpanderGeneral_Expanded);
            return;
            case 728:
            this.btnsendmail1 = ((System.Windows.Controls.Button)(target));
            return;
            case 729:
            this.btnsendsms111 = ((System.Windows.Controls.Button)(target));
            return;
            case 730:
            this.ExpanderConnections = ((System.Windows.Controls.Expander)(target));
            this.ExpanderConnections.Expanded += new System.Windows.RoutedEventHandler(this.ExpanderGeneral_Expanded);
            return;
            case 731:
            this.btnsendmail122 = ((System.Windows.Controls.Button)(target));
            return;
            case 732:
            this.BlockGridForAbout = ((System.Windows.Controls.Grid)(target));
            return;
            case 733:
            this.AboutGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 734:
            this.GridForCloseAbout = ((System.Windows.Controls.Grid)(target));
            this.GridForCloseAbout.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.GridForCloseAbout_MouseLeftButtonDown);
            return;
            case 735:
            this.CloseAboutIcon = ((System.Windows.Shapes.Path)(target));
            return;
            case 736:
            this.TextBlockAboutInfo = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 737:
            this.TextBlockVersionInfo = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 738:
            this.TextBlockWgDates = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 739:
            this.TextBoxAboutWGLink = ((System.Windows.Controls.TextBox)(target));
            this.TextBoxAboutWGLink.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBoxOpenLink_PreviewMouseLeftButtonDown);
            return;
            case 740:
            this.GridWithlDialogs = ((System.Windows.Controls.Grid)(target));
            return;
            case 741:
            this.ModalDialog = ((TalnoNor.Controls.ModalDialog)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
