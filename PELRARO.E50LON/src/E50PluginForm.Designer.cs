using System;
using System.Windows.Forms;

namespace PELRARO.E50LON
{
	partial class E50PluginForm
	{
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.advancedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forceLoggingShownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preUninstallPluginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PollingRestartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.templateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadFromTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusstrip_text1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.label_pollingStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.SetupTip = new System.Windows.Forms.ToolTip(this.components);
            this.SetupFieldTip = new System.Windows.Forms.ToolTip(this.components);
            this.tab_Diagnostics = new System.Windows.Forms.TabPage();
            this.TextBox_Main = new System.Windows.Forms.TextBox();
            this.Label_Main = new System.Windows.Forms.Label();
            this.tab_Log = new System.Windows.Forms.TabPage();
            this.colpan_log_download = new OVT.CustomControls.CollapsiblePanel();
            this.groupBox24 = new System.Windows.Forms.GroupBox();
            this.panel_Log_NewFile = new System.Windows.Forms.Panel();
            this.tb_Log_Filename = new System.Windows.Forms.TextBox();
            this.label_newLogFilepath = new System.Windows.Forms.Label();
            this.checkBox_Log_AppendDate = new System.Windows.Forms.CheckBox();
            this.gb_log_numRecordsToGet = new System.Windows.Forms.GroupBox();
            this.radioButton_log_getCustomNumRecords = new System.Windows.Forms.RadioButton();
            this.tb_log_numRecords = new System.Windows.Forms.TextBox();
            this.radioButton_log_getAllRecords = new System.Windows.Forms.RadioButton();
            this.radioButton_NewLog = new System.Windows.Forms.RadioButton();
            this.button_Log_ChoosePath = new System.Windows.Forms.Button();
            this.label_Log_Filename = new System.Windows.Forms.Label();
            this.groupBox25 = new System.Windows.Forms.GroupBox();
            this.panel_Log_Append = new System.Windows.Forms.Panel();
            this.label_ExistingLogFilePath = new System.Windows.Forms.Label();
            this.radioButton_AppendLog = new System.Windows.Forms.RadioButton();
            this.button_Log_ChooseFile = new System.Windows.Forms.Button();
            this.logProgressBar = new System.Windows.Forms.ProgressBar();
            this.label_logTimeRemaining = new System.Windows.Forms.Label();
            this.button_dlLog = new System.Windows.Forms.Button();
            this.colpan_log_info = new OVT.CustomControls.CollapsiblePanel();
            this.tb_log_entries = new System.Windows.Forms.TextBox();
            this.button_resetLog = new System.Windows.Forms.Button();
            this.tb_log_days = new System.Windows.Forms.TextBox();
            this.tb_log_newestTime = new System.Windows.Forms.TextBox();
            this.label117 = new System.Windows.Forms.Label();
            this.label114 = new System.Windows.Forms.Label();
            this.label116 = new System.Windows.Forms.Label();
            this.tb_log_overflowCount = new System.Windows.Forms.TextBox();
            this.label94 = new System.Windows.Forms.Label();
            this.colpan_log_setup = new OVT.CustomControls.CollapsiblePanel();
            this.cb_logging_point3 = new System.Windows.Forms.ComboBox();
            this.button_log_applySettings = new System.Windows.Forms.Button();
            this.groupBox29 = new System.Windows.Forms.GroupBox();
            this.radioButton_logging_enabled = new System.Windows.Forms.RadioButton();
            this.radioButton_logging_disabled = new System.Windows.Forms.RadioButton();
            this.groupBox30 = new System.Windows.Forms.GroupBox();
            this.radioButton_log_singleShot = new System.Windows.Forms.RadioButton();
            this.radioButton_log_circular = new System.Windows.Forms.RadioButton();
            this.label197 = new System.Windows.Forms.Label();
            this.label199 = new System.Windows.Forms.Label();
            this.button_log_getSettings = new System.Windows.Forms.Button();
            this.cb_logging_point1 = new System.Windows.Forms.ComboBox();
            this.label198 = new System.Windows.Forms.Label();
            this.cb_logging_point2 = new System.Windows.Forms.ComboBox();
            this.tab_Prop = new System.Windows.Forms.TabPage();
            this.colpan_prop_other = new OVT.CustomControls.CollapsiblePanel();
            this.tb_cpPulseCount = new System.Windows.Forms.TextBox();
            this.label109 = new System.Windows.Forms.Label();
            this.label92 = new System.Windows.Forms.Label();
            this.label107 = new System.Windows.Forms.Label();
            this.label88 = new System.Windows.Forms.Label();
            this.tb_cpMaxNvSntPerSec = new System.Windows.Forms.TextBox();
            this.colpan_prop_heartbeat = new OVT.CustomControls.CollapsiblePanel();
            this.label106 = new System.Windows.Forms.Label();
            this.tb_cpAlert = new System.Windows.Forms.TextBox();
            this.label86 = new System.Windows.Forms.Label();
            this.label104 = new System.Windows.Forms.Label();
            this.label78 = new System.Windows.Forms.Label();
            this.tb_cpEnrgyResetCnt = new System.Windows.Forms.TextBox();
            this.label105 = new System.Windows.Forms.Label();
            this.tb_cpStartupCount = new System.Windows.Forms.TextBox();
            this.label85 = new System.Windows.Forms.Label();
            this.button_prop_getSettings = new System.Windows.Forms.Button();
            this.button_prop_ApplySettings = new System.Windows.Forms.Button();
            this.colpan_prop_throttle = new OVT.CustomControls.CollapsiblePanel();
            this.label87 = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.tb_cpAllEnergy = new System.Windows.Forms.TextBox();
            this.tb_cpAllCurrent = new System.Windows.Forms.TextBox();
            this.label101 = new System.Windows.Forms.Label();
            this.label100 = new System.Windows.Forms.Label();
            this.label103 = new System.Windows.Forms.Label();
            this.label98 = new System.Windows.Forms.Label();
            this.label97 = new System.Windows.Forms.Label();
            this.tb_cpAllPower = new System.Windows.Forms.TextBox();
            this.label99 = new System.Windows.Forms.Label();
            this.label82 = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.tb_cpAllVoltage = new System.Windows.Forms.TextBox();
            this.tb_cpFrequency = new System.Windows.Forms.TextBox();
            this.label81 = new System.Windows.Forms.Label();
            this.tb_cpAllPowerFactor = new System.Windows.Forms.TextBox();
            this.label77 = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.cb_cpLoggedData = new System.Windows.Forms.ComboBox();
            this.label80 = new System.Windows.Forms.Label();
            this.tab_Setup = new System.Windows.Forms.TabPage();
            this.button_Config_getSettings = new System.Windows.Forms.Button();
            this.button_Config_ApplySettings = new System.Windows.Forms.Button();
            this.colpan_setup_othersettings = new OVT.CustomControls.CollapsiblePanel();
            this.tb_PhaseLossVoltage = new System.Windows.Forms.TextBox();
            this.label_Setup_PhaseLossVoltage = new System.Windows.Forms.Label();
            this.tb_PhaseLossImbalance = new System.Windows.Forms.TextBox();
            this.label_Setup_PhaseLossImbalance = new System.Windows.Forms.Label();
            this.label_Setup_DemandSubIntervalLength = new System.Windows.Forms.Label();
            this.label_setup_displayUnits = new System.Windows.Forms.Label();
            this.cb_displayUnits = new System.Windows.Forms.ComboBox();
            this.label_Setup_NumDemandSubintervals = new System.Windows.Forms.Label();
            this.tb_DemandSubinterval_Length = new System.Windows.Forms.TextBox();
            this.cb_DemandSubinteral_Count = new System.Windows.Forms.ComboBox();
            this.colpan_setup_installationDetails = new OVT.CustomControls.CollapsiblePanel();
            this.cb_SystemType = new System.Windows.Forms.ComboBox();
            this.label_Setup_SystemType = new System.Windows.Forms.Label();
            this.label_Setup_SystemVoltage = new System.Windows.Forms.Label();
            this.PictureBox_SystemType = new System.Windows.Forms.PictureBox();
            this.label_Setup_PTRatio = new System.Windows.Forms.Label();
            this.label_Setup_CTSecondary = new System.Windows.Forms.Label();
            this.tb_CTPrimaryAmps = new System.Windows.Forms.TextBox();
            this.tb_PTRatio = new System.Windows.Forms.TextBox();
            this.label_Setup_CTPrimary = new System.Windows.Forms.Label();
            this.tb_SystemVoltage = new System.Windows.Forms.TextBox();
            this.cb_CTSecondary = new System.Windows.Forms.ComboBox();
            this.tab_NVs = new System.Windows.Forms.TabPage();
            this.splitContainer_NVs = new System.Windows.Forms.SplitContainer();
            this.panel_Status = new System.Windows.Forms.Panel();
            this.colpan_nvs_stat_time = new OVT.CustomControls.CollapsiblePanel();
            this.label123 = new System.Windows.Forms.Label();
            this.tb_meterTime = new System.Windows.Forms.TextBox();
            this.dtPicker_manualTime = new System.Windows.Forms.DateTimePicker();
            this.button_setManualTime = new System.Windows.Forms.Button();
            this.button_syncTimeToPC = new System.Windows.Forms.Button();
            this.colpan_nvs_stat_alerts = new OVT.CustomControls.CollapsiblePanel();
            this.rtbAlert = new System.Windows.Forms.RichTextBox();
            this.colpan_nvs_stat_meterInfo = new OVT.CustomControls.CollapsiblePanel();
            this.label125 = new System.Windows.Forms.Label();
            this.tb_firmwareVersions = new System.Windows.Forms.TextBox();
            this.tb_serialNumber = new System.Windows.Forms.TextBox();
            this.label122 = new System.Windows.Forms.Label();
            this.label124 = new System.Windows.Forms.Label();
            this.tb_meterModel = new System.Windows.Forms.TextBox();
            this.panel_Energy = new System.Windows.Forms.Panel();
            this.colpan_nvs_pulseCounters = new OVT.CustomControls.CollapsiblePanel();
            this.label_pulseCounter2 = new System.Windows.Forms.Label();
            this.tb_pulseCounter1 = new System.Windows.Forms.TextBox();
            this.tb_pulseCounter2 = new System.Windows.Forms.TextBox();
            this.label_pulseCounter1 = new System.Windows.Forms.Label();
            this.button_resetPulseCounters = new System.Windows.Forms.Button();
            this.colpan_nvs_energy = new OVT.CustomControls.CollapsiblePanel();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.label112 = new System.Windows.Forms.Label();
            this.label113 = new System.Windows.Forms.Label();
            this.tb_energy_real_phC = new System.Windows.Forms.TextBox();
            this.label110 = new System.Windows.Forms.Label();
            this.label111 = new System.Windows.Forms.Label();
            this.tb_energy_real_phB = new System.Windows.Forms.TextBox();
            this.label72 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.tb_energy_real_phA = new System.Windows.Forms.TextBox();
            this.label74 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.tb_energy_real_total = new System.Windows.Forms.TextBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.label70 = new System.Windows.Forms.Label();
            this.label102 = new System.Windows.Forms.Label();
            this.tb_energy_react_total = new System.Windows.Forms.TextBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.label71 = new System.Windows.Forms.Label();
            this.label108 = new System.Windows.Forms.Label();
            this.tb_energy_apparent_total = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label90 = new System.Windows.Forms.Label();
            this.button_resetEnergy = new System.Windows.Forms.Button();
            this.tb_energyResetCnt = new System.Windows.Forms.TextBox();
            this.panel_Demand = new System.Windows.Forms.Panel();
            this.colpan_nvs_demand_max = new OVT.CustomControls.CollapsiblePanel();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.button_maxDmndReset = new System.Windows.Forms.Button();
            this.label61 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.tb_demand_max_real = new System.Windows.Forms.TextBox();
            this.label67 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.tb_demand_max_react = new System.Windows.Forms.TextBox();
            this.tb_demand_max_app = new System.Windows.Forms.TextBox();
            this.colpan_nvs_demand_present = new OVT.CustomControls.CollapsiblePanel();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label58 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.tb_demand_present_real = new System.Windows.Forms.TextBox();
            this.label62 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.tb_demand_present_reactive = new System.Windows.Forms.TextBox();
            this.tb_demand_present_apparent = new System.Windows.Forms.TextBox();
            this.label_PollRate = new System.Windows.Forms.Label();
            this.cb_PollRate = new System.Windows.Forms.ComboBox();
            this.button_Instantaneous = new System.Windows.Forms.Button();
            this.button_Status = new System.Windows.Forms.Button();
            this.button_Energy = new System.Windows.Forms.Button();
            this.button_Demand = new System.Windows.Forms.Button();
            this.panel_Instantaneous = new System.Windows.Forms.Panel();
            this.colpan_nvs_inst_CPhase = new OVT.CustomControls.CollapsiblePanel();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.tb_volt_CN = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.tb_current_C = new System.Windows.Forms.TextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.tb_volt_CB = new System.Windows.Forms.TextBox();
            this.tb_volt_CA = new System.Windows.Forms.TextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label218 = new System.Windows.Forms.Label();
            this.tb_PF_C = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.tb_Inst_RealPower_C = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.tb_Inst_ReactPower_C = new System.Windows.Forms.TextBox();
            this.tb_Inst_ApparentPower_C = new System.Windows.Forms.TextBox();
            this.colpan_nvs_inst_BPhase = new OVT.CustomControls.CollapsiblePanel();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.tb_volt_BN = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.tb_current_B = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.tb_volt_BA = new System.Windows.Forms.TextBox();
            this.tb_volt_BC = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label217 = new System.Windows.Forms.Label();
            this.tb_PF_B = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.tb_Inst_RealPower_B = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.tb_Inst_ReactPower_B = new System.Windows.Forms.TextBox();
            this.tb_Inst_ApparentPower_B = new System.Windows.Forms.TextBox();
            this.colpan_nvs_inst_APhase = new OVT.CustomControls.CollapsiblePanel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.tb_volt_AN = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.tb_current_A = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.tb_volt_AB = new System.Windows.Forms.TextBox();
            this.tb_volt_AC = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label216 = new System.Windows.Forms.Label();
            this.tb_PF_A = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.tb_Inst_RealPower_A = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.tb_Inst_ReactPower_A = new System.Windows.Forms.TextBox();
            this.tb_Inst_ApparentPower_A = new System.Windows.Forms.TextBox();
            this.colpan_nvs_inst_3Phase = new OVT.CustomControls.CollapsiblePanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tb_Avg_LNVoltage = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tb_Freq = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_Avg_LLVoltage = new System.Windows.Forms.TextBox();
            this.tb_Avg_Current = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tb_Inst_RealPower = new System.Windows.Forms.TextBox();
            this.tb_Avg_PF = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tb_Inst_ReactPower = new System.Windows.Forms.TextBox();
            this.tb_Inst_ApparentPower = new System.Windows.Forms.TextBox();
            this.tabControl_Main = new System.Windows.Forms.TabControl();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.tab_Diagnostics.SuspendLayout();
            this.tab_Log.SuspendLayout();
            this.colpan_log_download.SuspendLayout();
            this.groupBox24.SuspendLayout();
            this.panel_Log_NewFile.SuspendLayout();
            this.gb_log_numRecordsToGet.SuspendLayout();
            this.groupBox25.SuspendLayout();
            this.panel_Log_Append.SuspendLayout();
            this.colpan_log_info.SuspendLayout();
            this.colpan_log_setup.SuspendLayout();
            this.groupBox29.SuspendLayout();
            this.groupBox30.SuspendLayout();
            this.tab_Prop.SuspendLayout();
            this.colpan_prop_other.SuspendLayout();
            this.colpan_prop_heartbeat.SuspendLayout();
            this.colpan_prop_throttle.SuspendLayout();
            this.tab_Setup.SuspendLayout();
            this.colpan_setup_othersettings.SuspendLayout();
            this.colpan_setup_installationDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_SystemType)).BeginInit();
            this.tab_NVs.SuspendLayout();
            this.splitContainer_NVs.Panel1.SuspendLayout();
            this.splitContainer_NVs.Panel2.SuspendLayout();
            this.splitContainer_NVs.SuspendLayout();
            this.panel_Status.SuspendLayout();
            this.colpan_nvs_stat_time.SuspendLayout();
            this.colpan_nvs_stat_alerts.SuspendLayout();
            this.colpan_nvs_stat_meterInfo.SuspendLayout();
            this.panel_Energy.SuspendLayout();
            this.colpan_nvs_pulseCounters.SuspendLayout();
            this.colpan_nvs_energy.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel_Demand.SuspendLayout();
            this.colpan_nvs_demand_max.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.colpan_nvs_demand_present.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.panel_Instantaneous.SuspendLayout();
            this.colpan_nvs_inst_CPhase.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.colpan_nvs_inst_BPhase.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.colpan_nvs_inst_APhase.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.colpan_nvs_inst_3Phase.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabControl_Main.SuspendLayout();
            this.SuspendLayout();
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.advancedToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 18);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // advancedToolStripMenuItem
            // 
            this.advancedToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.forceLoggingShownToolStripMenuItem,
            this.preUninstallPluginToolStripMenuItem});
            this.advancedToolStripMenuItem.Name = "advancedToolStripMenuItem";
            this.advancedToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.advancedToolStripMenuItem.Text = "Advanced";
            // 
            // forceLoggingShownToolStripMenuItem
            // 
            this.forceLoggingShownToolStripMenuItem.Name = "forceLoggingShownToolStripMenuItem";
            this.forceLoggingShownToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.forceLoggingShownToolStripMenuItem.Text = "Force Toggle Logging Visible";
            this.forceLoggingShownToolStripMenuItem.Click += new System.EventHandler(this.forceLoggingShownToolStripMenuItem_Click);
            // 
            // preUninstallPluginToolStripMenuItem
            // 
            this.preUninstallPluginToolStripMenuItem.Name = "preUninstallPluginToolStripMenuItem";
            this.preUninstallPluginToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.preUninstallPluginToolStripMenuItem.Text = "PreUninstall Plugin";
            this.preUninstallPluginToolStripMenuItem.Click += new System.EventHandler(this.preUninstallPluginToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.templateToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Padding = new System.Windows.Forms.Padding(6, 3, 0, 3);
            this.menuStrip.Size = new System.Drawing.Size(797, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem,
            this.PollingRestartToolStripMenuItem});
            this.fileToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 18);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // PollingRestartToolStripMenuItem
            // 
            this.PollingRestartToolStripMenuItem.Name = "PollingRestartToolStripMenuItem";
            this.PollingRestartToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.PollingRestartToolStripMenuItem.Text = "Attempt Polling Restart";
            this.PollingRestartToolStripMenuItem.Click += new System.EventHandler(this.PollingRestartToolStripMenuItem_Click);
            // 
            // templateToolStripMenuItem
            // 
            this.templateToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.templateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToTemplateToolStripMenuItem,
            this.loadFromTemplateToolStripMenuItem});
            this.templateToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.templateToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.templateToolStripMenuItem.Name = "templateToolStripMenuItem";
            this.templateToolStripMenuItem.Size = new System.Drawing.Size(63, 18);
            this.templateToolStripMenuItem.Text = "Template";
            this.templateToolStripMenuItem.Visible = false;
            // 
            // saveToTemplateToolStripMenuItem
            // 
            this.saveToTemplateToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.saveToTemplateToolStripMenuItem.Name = "saveToTemplateToolStripMenuItem";
            this.saveToTemplateToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.saveToTemplateToolStripMenuItem.Text = "Save to Template";
            this.saveToTemplateToolStripMenuItem.Click += new System.EventHandler(this.saveToTemplateToolStripMenuItem_Click);
            // 
            // loadFromTemplateToolStripMenuItem
            // 
            this.loadFromTemplateToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.loadFromTemplateToolStripMenuItem.Name = "loadFromTemplateToolStripMenuItem";
            this.loadFromTemplateToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.loadFromTemplateToolStripMenuItem.Text = "Load From Template";
            this.loadFromTemplateToolStripMenuItem.Click += new System.EventHandler(this.loadFromTemplateToolStripMenuItem_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(185)))), ((int)(((byte)(235)))));
            this.statusStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusstrip_text1,
            this.label_pollingStatus});
            this.statusStrip.Location = new System.Drawing.Point(0, 618);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(797, 22);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 2;
            // 
            // statusstrip_text1
            // 
            this.statusstrip_text1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(185)))), ((int)(((byte)(235)))));
            this.statusstrip_text1.Font = new System.Drawing.Font("Cambria", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusstrip_text1.ForeColor = System.Drawing.Color.Blue;
            this.statusstrip_text1.Name = "statusstrip_text1";
            this.statusstrip_text1.Size = new System.Drawing.Size(782, 17);
            this.statusstrip_text1.Spring = true;
            this.statusstrip_text1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_pollingStatus
            // 
            this.label_pollingStatus.BackColor = System.Drawing.Color.Transparent;
            this.label_pollingStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.label_pollingStatus.Font = new System.Drawing.Font("Georgia", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_pollingStatus.ForeColor = System.Drawing.Color.White;
            this.label_pollingStatus.Name = "label_pollingStatus";
            this.label_pollingStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // SetupTip
            // 
            this.SetupTip.AutoPopDelay = 30000;
            this.SetupTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(228)))), ((int)(((byte)(122)))));
            this.SetupTip.InitialDelay = 500;
            this.SetupTip.ReshowDelay = 100;
            // 
            // SetupFieldTip
            // 
            this.SetupFieldTip.AutoPopDelay = 5000;
            this.SetupFieldTip.BackColor = System.Drawing.Color.LightCoral;
            this.SetupFieldTip.InitialDelay = 500;
            this.SetupFieldTip.ReshowDelay = 100;
            // 
            // tab_Diagnostics
            // 
            this.tab_Diagnostics.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tab_Diagnostics.Controls.Add(this.TextBox_Main);
            this.tab_Diagnostics.Controls.Add(this.Label_Main);
            this.tab_Diagnostics.Location = new System.Drawing.Point(4, 24);
            this.tab_Diagnostics.Name = "tab_Diagnostics";
            this.tab_Diagnostics.Padding = new System.Windows.Forms.Padding(3);
            this.tab_Diagnostics.Size = new System.Drawing.Size(789, 566);
            this.tab_Diagnostics.TabIndex = 2;
            this.tab_Diagnostics.Text = "Diagnostics";
            // 
            // TextBox_Main
            // 
            this.TextBox_Main.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.TextBox_Main.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.TextBox_Main.Location = new System.Drawing.Point(20, 87);
            this.TextBox_Main.Multiline = true;
            this.TextBox_Main.Name = "TextBox_Main";
            this.TextBox_Main.ScrollBars = ScrollBars.Vertical;
            this.TextBox_Main.Size = new System.Drawing.Size(748, 339);
            this.TextBox_Main.TabIndex = 7;
            // 
            // Label_Main
            // 
            this.Label_Main.AutoSize = true;
            this.Label_Main.Font = new System.Drawing.Font("Cambria", 19.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Main.ForeColor = System.Drawing.Color.DarkBlue;
            this.Label_Main.Location = new System.Drawing.Point(294, 30);
            this.Label_Main.Name = "Label_Main";
            this.Label_Main.Size = new System.Drawing.Size(200, 32);
            this.Label_Main.TabIndex = 6;
            this.Label_Main.Text = "E50 LON Meter";
            // 
            // tab_Log
            // 
            this.tab_Log.AutoScroll = true;
            this.tab_Log.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tab_Log.Controls.Add(this.colpan_log_download);
            this.tab_Log.Controls.Add(this.colpan_log_info);
            this.tab_Log.Controls.Add(this.colpan_log_setup);
            this.tab_Log.Location = new System.Drawing.Point(4, 24);
            this.tab_Log.Name = "tab_Log";
            this.tab_Log.Padding = new System.Windows.Forms.Padding(3);
            this.tab_Log.Size = new System.Drawing.Size(789, 566);
            this.tab_Log.TabIndex = 1;
            this.tab_Log.Text = "Data Logging";
            // 
            // colpan_log_download
            // 
            this.colpan_log_download.BackColor = System.Drawing.Color.Transparent;
            this.colpan_log_download.Controls.Add(this.groupBox24);
            this.colpan_log_download.Controls.Add(this.groupBox25);
            this.colpan_log_download.Controls.Add(this.logProgressBar);
            this.colpan_log_download.Controls.Add(this.label_logTimeRemaining);
            this.colpan_log_download.Controls.Add(this.button_dlLog);
            this.colpan_log_download.Dock = System.Windows.Forms.DockStyle.Top;
            this.colpan_log_download.ExpandedHeight = 471;
            this.colpan_log_download.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_log_download.ForeColor = System.Drawing.Color.MidnightBlue;
            this.colpan_log_download.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_log_download.HeaderText = "DOWNLOAD LOG";
            this.colpan_log_download.HeaderTextColor = System.Drawing.Color.White;
            this.colpan_log_download.Location = new System.Drawing.Point(3, 252);
            this.colpan_log_download.Name = "colpan_log_download";
            this.colpan_log_download.Size = new System.Drawing.Size(766, 488);
            this.colpan_log_download.TabIndex = 2;
            // 
            // groupBox24
            // 
            this.groupBox24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.groupBox24.Controls.Add(this.panel_Log_NewFile);
            this.groupBox24.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox24.Location = new System.Drawing.Point(0, 42);
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.Size = new System.Drawing.Size(383, 315);
            this.groupBox24.TabIndex = 0;
            this.groupBox24.TabStop = false;
            this.groupBox24.Text = "SAVE TO NEW LOG FILE";
            // 
            // panel_Log_NewFile
            // 
            this.panel_Log_NewFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(150)))), ((int)(((byte)(223)))));
            this.panel_Log_NewFile.Controls.Add(this.tb_Log_Filename);
            this.panel_Log_NewFile.Controls.Add(this.label_newLogFilepath);
            this.panel_Log_NewFile.Controls.Add(this.checkBox_Log_AppendDate);
            this.panel_Log_NewFile.Controls.Add(this.gb_log_numRecordsToGet);
            this.panel_Log_NewFile.Controls.Add(this.radioButton_NewLog);
            this.panel_Log_NewFile.Controls.Add(this.button_Log_ChoosePath);
            this.panel_Log_NewFile.Controls.Add(this.label_Log_Filename);
            this.panel_Log_NewFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Log_NewFile.Location = new System.Drawing.Point(3, 17);
            this.panel_Log_NewFile.Name = "panel_Log_NewFile";
            this.panel_Log_NewFile.Size = new System.Drawing.Size(377, 295);
            this.panel_Log_NewFile.TabIndex = 0;
            // 
            // tb_Log_Filename
            // 
            this.tb_Log_Filename.BackColor = System.Drawing.Color.White;
            this.tb_Log_Filename.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_Log_Filename.Location = new System.Drawing.Point(239, 98);
            this.tb_Log_Filename.Name = "tb_Log_Filename";
            this.tb_Log_Filename.Size = new System.Drawing.Size(122, 21);
            this.tb_Log_Filename.TabIndex = 2;
            this.tb_Log_Filename.Enter += new System.EventHandler(tb_Enter);
            // 
            // label_newLogFilepath
            // 
            this.label_newLogFilepath.BackColor = System.Drawing.Color.Transparent;
            this.label_newLogFilepath.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_newLogFilepath.Location = new System.Drawing.Point(134, 37);
            this.label_newLogFilepath.Name = "label_newLogFilepath";
            this.label_newLogFilepath.Size = new System.Drawing.Size(228, 60);
            this.label_newLogFilepath.TabIndex = 3;
            this.label_newLogFilepath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBox_Log_AppendDate
            // 
            this.checkBox_Log_AppendDate.AutoSize = true;
            this.checkBox_Log_AppendDate.ForeColor = System.Drawing.Color.MidnightBlue;
            this.checkBox_Log_AppendDate.Location = new System.Drawing.Point(14, 128);
            this.checkBox_Log_AppendDate.Name = "checkBox_Log_AppendDate";
            this.checkBox_Log_AppendDate.Size = new System.Drawing.Size(247, 19);
            this.checkBox_Log_AppendDate.TabIndex = 3;
            this.checkBox_Log_AppendDate.Text = "Append Date/Time to File Name";
            this.checkBox_Log_AppendDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.checkBox_Log_AppendDate.UseVisualStyleBackColor = true;
            // 
            // gb_log_numRecordsToGet
            // 
            this.gb_log_numRecordsToGet.Controls.Add(this.radioButton_log_getCustomNumRecords);
            this.gb_log_numRecordsToGet.Controls.Add(this.tb_log_numRecords);
            this.gb_log_numRecordsToGet.Controls.Add(this.radioButton_log_getAllRecords);
            this.gb_log_numRecordsToGet.Location = new System.Drawing.Point(6, 159);
            this.gb_log_numRecordsToGet.Name = "gb_log_numRecordsToGet";
            this.gb_log_numRecordsToGet.Size = new System.Drawing.Size(364, 131);
            this.gb_log_numRecordsToGet.TabIndex = 4;
            this.gb_log_numRecordsToGet.TabStop = false;
            this.gb_log_numRecordsToGet.Text = "Number of Records to Get";
            // 
            // radioButton_log_getCustomNumRecords
            // 
            this.radioButton_log_getCustomNumRecords.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton_log_getCustomNumRecords.Location = new System.Drawing.Point(27, 47);
            this.radioButton_log_getCustomNumRecords.Name = "radioButton_log_getCustomNumRecords";
            this.radioButton_log_getCustomNumRecords.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.radioButton_log_getCustomNumRecords.Size = new System.Drawing.Size(329, 44);
            this.radioButton_log_getCustomNumRecords.TabIndex = 1;
            this.radioButton_log_getCustomNumRecords.Text = "Fixed Amount of latest entries (will be limited to number of records in log) :";
            this.radioButton_log_getCustomNumRecords.UseVisualStyleBackColor = true;
            this.radioButton_log_getCustomNumRecords.CheckedChanged += new System.EventHandler(this.radioButton_log_getCustomNumRecords_CheckedChanged);
            // 
            // tb_log_numRecords
            // 
            this.tb_log_numRecords.BackColor = System.Drawing.Color.White;
            this.tb_log_numRecords.Enabled = false;
            this.tb_log_numRecords.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_log_numRecords.Location = new System.Drawing.Point(44, 97);
            this.tb_log_numRecords.MaxLength = 4;
            this.tb_log_numRecords.Name = "tb_log_numRecords";
            this.tb_log_numRecords.Size = new System.Drawing.Size(92, 21);
            this.tb_log_numRecords.TabIndex = 2;
            this.tb_log_numRecords.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb_log_numRecords.Enter += new System.EventHandler(tb_Enter);
            // 
            // radioButton_log_getAllRecords
            // 
            this.radioButton_log_getAllRecords.AutoSize = true;
            this.radioButton_log_getAllRecords.Checked = true;
            this.radioButton_log_getAllRecords.Location = new System.Drawing.Point(27, 27);
            this.radioButton_log_getAllRecords.Name = "radioButton_log_getAllRecords";
            this.radioButton_log_getAllRecords.Size = new System.Drawing.Size(94, 19);
            this.radioButton_log_getAllRecords.TabIndex = 0;
            this.radioButton_log_getAllRecords.TabStop = true;
            this.radioButton_log_getAllRecords.Text = "Entire Log";
            this.radioButton_log_getAllRecords.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.radioButton_log_getAllRecords.UseVisualStyleBackColor = true;
            this.radioButton_log_getAllRecords.CheckedChanged += new System.EventHandler(this.radioButton_log_getAllRecords_CheckedChanged);
            // 
            // radioButton_NewLog
            // 
            this.radioButton_NewLog.AutoSize = true;
            this.radioButton_NewLog.Checked = true;
            this.radioButton_NewLog.ForeColor = System.Drawing.Color.MidnightBlue;
            this.radioButton_NewLog.Location = new System.Drawing.Point(14, 16);
            this.radioButton_NewLog.Name = "radioButton_NewLog";
            this.radioButton_NewLog.Size = new System.Drawing.Size(176, 19);
            this.radioButton_NewLog.TabIndex = 0;
            this.radioButton_NewLog.TabStop = true;
            this.radioButton_NewLog.Text = "Create A New Log File";
            this.radioButton_NewLog.UseVisualStyleBackColor = true;
            this.radioButton_NewLog.CheckedChanged += new System.EventHandler(this.radioButton_NewLog_CheckedChanged);
            // 
            // button_Log_ChoosePath
            // 
            this.button_Log_ChoosePath.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Log_ChoosePath.ForeColor = System.Drawing.Color.MidnightBlue;
            this.button_Log_ChoosePath.Location = new System.Drawing.Point(14, 52);
            this.button_Log_ChoosePath.Name = "button_Log_ChoosePath";
            this.button_Log_ChoosePath.Size = new System.Drawing.Size(114, 25);
            this.button_Log_ChoosePath.TabIndex = 1;
            this.button_Log_ChoosePath.Text = "Choose Path";
            this.button_Log_ChoosePath.UseVisualStyleBackColor = true;
            this.button_Log_ChoosePath.Click += new System.EventHandler(this.button_Log_ChoosePath_Click);
            // 
            // label_Log_Filename
            // 
            this.label_Log_Filename.BackColor = System.Drawing.Color.Transparent;
            this.label_Log_Filename.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label_Log_Filename.Location = new System.Drawing.Point(14, 99);
            this.label_Log_Filename.Name = "label_Log_Filename";
            this.label_Log_Filename.Size = new System.Drawing.Size(220, 18);
            this.label_Log_Filename.TabIndex = 2;
            this.label_Log_Filename.Text = "File Name (w/o extension) :";
            // 
            // groupBox25
            // 
            this.groupBox25.Controls.Add(this.panel_Log_Append);
            this.groupBox25.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox25.Location = new System.Drawing.Point(383, 42);
            this.groupBox25.Name = "groupBox25";
            this.groupBox25.Size = new System.Drawing.Size(383, 315);
            this.groupBox25.TabIndex = 1;
            this.groupBox25.TabStop = false;
            this.groupBox25.Text = "SAVE TO EXISTING LOG FILE";
            // 
            // panel_Log_Append
            // 
            this.panel_Log_Append.Controls.Add(this.label_ExistingLogFilePath);
            this.panel_Log_Append.Controls.Add(this.radioButton_AppendLog);
            this.panel_Log_Append.Controls.Add(this.button_Log_ChooseFile);
            this.panel_Log_Append.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Log_Append.Location = new System.Drawing.Point(3, 17);
            this.panel_Log_Append.Name = "panel_Log_Append";
            this.panel_Log_Append.Size = new System.Drawing.Size(377, 295);
            this.panel_Log_Append.TabIndex = 0;
            // 
            // label_ExistingLogFilePath
            // 
            this.label_ExistingLogFilePath.Location = new System.Drawing.Point(21, 110);
            this.label_ExistingLogFilePath.Name = "label_ExistingLogFilePath";
            this.label_ExistingLogFilePath.Size = new System.Drawing.Size(319, 132);
            this.label_ExistingLogFilePath.TabIndex = 4;
            // 
            // radioButton_AppendLog
            // 
            this.radioButton_AppendLog.AutoSize = true;
            this.radioButton_AppendLog.ForeColor = System.Drawing.Color.MidnightBlue;
            this.radioButton_AppendLog.Location = new System.Drawing.Point(21, 16);
            this.radioButton_AppendLog.Name = "radioButton_AppendLog";
            this.radioButton_AppendLog.Size = new System.Drawing.Size(358, 19);
            this.radioButton_AppendLog.TabIndex = 0;
            this.radioButton_AppendLog.TabStop = true;
            this.radioButton_AppendLog.Text = "Append All New Records To An Existing Log File";
            this.radioButton_AppendLog.UseVisualStyleBackColor = true;
            this.radioButton_AppendLog.CheckedChanged += new System.EventHandler(this.radioButton_AppendLog_CheckedChanged);
            // 
            // button_Log_ChooseFile
            // 
            this.button_Log_ChooseFile.Enabled = false;
            this.button_Log_ChooseFile.ForeColor = System.Drawing.Color.MidnightBlue;
            this.button_Log_ChooseFile.Location = new System.Drawing.Point(21, 59);
            this.button_Log_ChooseFile.Name = "button_Log_ChooseFile";
            this.button_Log_ChooseFile.Size = new System.Drawing.Size(122, 29);
            this.button_Log_ChooseFile.TabIndex = 1;
            this.button_Log_ChooseFile.Text = "Choose File";
            this.button_Log_ChooseFile.UseVisualStyleBackColor = true;
            this.button_Log_ChooseFile.Click += new System.EventHandler(this.button_Log_ChooseFile_Click);
            // 
            // logProgressBar
            // 
            this.logProgressBar.Location = new System.Drawing.Point(11, 417);
            this.logProgressBar.Name = "logProgressBar";
            this.logProgressBar.Size = new System.Drawing.Size(752, 41);
            this.logProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.logProgressBar.TabIndex = 3;
            this.logProgressBar.Visible = false;
            // 
            // label_logTimeRemaining
            // 
            this.label_logTimeRemaining.Location = new System.Drawing.Point(11, 467);
            this.label_logTimeRemaining.Name = "label_logTimeRemaining";
            this.label_logTimeRemaining.Size = new System.Drawing.Size(752, 18);
            this.label_logTimeRemaining.TabIndex = 4;
            this.label_logTimeRemaining.Text = "Estimated Time Remaining: ";
            this.label_logTimeRemaining.Visible = false;
            // 
            // button_dlLog
            // 
            this.button_dlLog.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_dlLog.ForeColor = System.Drawing.Color.MidnightBlue;
            this.button_dlLog.Location = new System.Drawing.Point(308, 369);
            this.button_dlLog.Name = "button_dlLog";
            this.button_dlLog.Size = new System.Drawing.Size(166, 34);
            this.button_dlLog.TabIndex = 2;
            this.button_dlLog.Text = "BEGIN DOWNLOAD";
            this.button_dlLog.UseVisualStyleBackColor = true;
            this.button_dlLog.Click += new System.EventHandler(this.button_dlLog_Click);
            // 
            // colpan_log_info
            // 
            this.colpan_log_info.BackColor = System.Drawing.Color.Transparent;
            this.colpan_log_info.Controls.Add(this.tb_log_entries);
            this.colpan_log_info.Controls.Add(this.button_resetLog);
            this.colpan_log_info.Controls.Add(this.tb_log_days);
            this.colpan_log_info.Controls.Add(this.tb_log_newestTime);
            this.colpan_log_info.Controls.Add(this.label117);
            this.colpan_log_info.Controls.Add(this.label114);
            this.colpan_log_info.Controls.Add(this.label116);
            this.colpan_log_info.Controls.Add(this.tb_log_overflowCount);
            this.colpan_log_info.Controls.Add(this.label94);
            this.colpan_log_info.Dock = System.Windows.Forms.DockStyle.Top;
            this.colpan_log_info.ExpandedHeight = 216;
            this.colpan_log_info.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_log_info.ForeColor = System.Drawing.Color.MidnightBlue;
            this.colpan_log_info.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_log_info.HeaderText = "LOG INFO";
            this.colpan_log_info.HeaderTextColor = System.Drawing.Color.White;
            this.colpan_log_info.Location = new System.Drawing.Point(3, 36);
            this.colpan_log_info.Name = "colpan_log_info";
            this.colpan_log_info.Size = new System.Drawing.Size(766, 216);
            this.colpan_log_info.TabIndex = 1;
            this.colpan_log_info.CollapseChanged += new OVT.CustomControls.CollapseChangedEventHandler(this.ColpanCollapseChanged);
            // 
            // tb_log_entries
            // 
            this.tb_log_entries.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_log_entries.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_log_entries.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_log_entries.Location = new System.Drawing.Point(276, 89);
            this.tb_log_entries.Name = "tb_log_entries";
            this.tb_log_entries.ReadOnly = true;
            this.tb_log_entries.Size = new System.Drawing.Size(107, 21);
            this.tb_log_entries.TabIndex = 1;
            this.tb_log_entries.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // button_resetLog
            // 
            this.button_resetLog.Location = new System.Drawing.Point(313, 163);
            this.button_resetLog.Margin = new System.Windows.Forms.Padding(5);
            this.button_resetLog.Name = "button_resetLog";
            this.button_resetLog.Size = new System.Drawing.Size(130, 34);
            this.button_resetLog.TabIndex = 4;
            this.button_resetLog.Text = "RESET LOG";
            this.button_resetLog.UseVisualStyleBackColor = true;
            this.button_resetLog.Click += new System.EventHandler(this.button_resetLog_Click);
            // 
            // tb_log_days
            // 
            this.tb_log_days.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_log_days.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_log_days.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_log_days.Location = new System.Drawing.Point(276, 123);
            this.tb_log_days.Name = "tb_log_days";
            this.tb_log_days.ReadOnly = true;
            this.tb_log_days.Size = new System.Drawing.Size(107, 21);
            this.tb_log_days.TabIndex = 3;
            this.tb_log_days.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_log_newestTime
            // 
            this.tb_log_newestTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_log_newestTime.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_log_newestTime.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_log_newestTime.Location = new System.Drawing.Point(276, 54);
            this.tb_log_newestTime.Name = "tb_log_newestTime";
            this.tb_log_newestTime.ReadOnly = true;
            this.tb_log_newestTime.Size = new System.Drawing.Size(370, 21);
            this.tb_log_newestTime.TabIndex = 0;
            // 
            // label117
            // 
            this.label117.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.label117.Location = new System.Drawing.Point(10, 58);
            this.label117.Name = "label117";
            this.label117.Size = new System.Drawing.Size(260, 18);
            this.label117.TabIndex = 29;
            this.label117.Text = "Timestamp of Newest Log Entry:";
            this.label117.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label114
            // 
            this.label114.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.label114.Location = new System.Drawing.Point(162, 92);
            this.label114.Name = "label114";
            this.label114.Size = new System.Drawing.Size(108, 18);
            this.label114.TabIndex = 15;
            this.label114.Text = "Entry Count:";
            this.label114.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label116
            // 
            this.label116.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.label116.Location = new System.Drawing.Point(5, 127);
            this.label116.Name = "label116";
            this.label116.Size = new System.Drawing.Size(265, 18);
            this.label116.TabIndex = 27;
            this.label116.Text = "Maximum Days Log Can Contain:";
            this.label116.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tb_log_overflowCount
            // 
            this.tb_log_overflowCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_log_overflowCount.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_log_overflowCount.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_log_overflowCount.Location = new System.Drawing.Point(539, 88);
            this.tb_log_overflowCount.Name = "tb_log_overflowCount";
            this.tb_log_overflowCount.ReadOnly = true;
            this.tb_log_overflowCount.Size = new System.Drawing.Size(107, 21);
            this.tb_log_overflowCount.TabIndex = 2;
            this.tb_log_overflowCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label94
            // 
            this.label94.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.label94.Location = new System.Drawing.Point(395, 92);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(138, 18);
            this.label94.TabIndex = 25;
            this.label94.Text = "Overflow Count:";
            this.label94.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // colpan_log_setup
            // 
            this.colpan_log_setup.BackColor = System.Drawing.Color.Transparent;
            this.colpan_log_setup.Collapse = true;
            this.colpan_log_setup.Controls.Add(this.cb_logging_point3);
            this.colpan_log_setup.Controls.Add(this.button_log_applySettings);
            this.colpan_log_setup.Controls.Add(this.groupBox29);
            this.colpan_log_setup.Controls.Add(this.groupBox30);
            this.colpan_log_setup.Controls.Add(this.label197);
            this.colpan_log_setup.Controls.Add(this.label199);
            this.colpan_log_setup.Controls.Add(this.button_log_getSettings);
            this.colpan_log_setup.Controls.Add(this.cb_logging_point1);
            this.colpan_log_setup.Controls.Add(this.label198);
            this.colpan_log_setup.Controls.Add(this.cb_logging_point2);
            this.colpan_log_setup.Dock = System.Windows.Forms.DockStyle.Top;
            this.colpan_log_setup.ExpandedHeight = 357;
            this.colpan_log_setup.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_log_setup.ForeColor = System.Drawing.Color.MidnightBlue;
            this.colpan_log_setup.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_log_setup.HeaderText = "LOG SETUP";
            this.colpan_log_setup.HeaderTextColor = System.Drawing.Color.White;
            this.colpan_log_setup.Location = new System.Drawing.Point(3, 3);
            this.colpan_log_setup.Name = "colpan_log_setup";
            this.colpan_log_setup.Size = new System.Drawing.Size(766, 33);
            this.colpan_log_setup.TabIndex = 0;
            // 
            // cb_logging_point3
            // 
            this.cb_logging_point3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_logging_point3.DropDownWidth = 600;
            this.cb_logging_point3.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_logging_point3.FormattingEnabled = true;
            this.cb_logging_point3.Items.AddRange(new object[] {
            "257  -  nvoRealEnergy             - Real Energy Consumption (float value)",
            "001  -  nvoRealEnergyInt        - Real Energy Consumption (integer value)",
            "311  -  nvoReactEnergy            - Reactive Energy Consumption (float value)",
            "029  -  nvoRctEnergyInt           - Reactive Energy Consumption (integer value)",
            "309  -  nvoAppEnergy               - Apparent Energy Consumption (float value)",
            "027  -  nvoAppEnergyInt          - Apparent Energy Consumption (integer value)",
            "341  -  nvoRealEnergyPhA       - Real Energy Consumption, Phase A (float value)",
            "343  -  nvoRealEnergyPhB       - Real Energy Consumption, Phase B (float value)",
            "345  -  nvoRealEnergyPhC       - Real Energy Consumption, Phase C (float value)",
            "047  -  nvoRlEnrgyPhAInt        - Real Energy Consumption, Phase A (integer value)",
            "049  -  nvoRlEnrgyPhBInt        - Real Energy Consumption, Phase B (integer value)",
            "051  -  nvoRlEnrgyPhCInt        - Real Energy Consumption, Phase C (integer value)",
            "261  -  nvoRealPower              - Total Instantaneous Real Power",
            "263  -  nvoReactivePower       - Total Instantaneous Reactive Power",
            "265  -  nvoApparentPower     - Total Instantaneous Apparent Power",
            "275  -  nvoRealPowerPhA       - Real Power, Phase A",
            "277  -  nvoRealPowerPhB       - Real Power, Phase B",
            "279  -  nvoRealPowerPhC       - Real Power, Phase C",
            "319  -  nvoReactPowerPhA     - Reactive Power, Phase A",
            "321  -  nvoReactPowerPhB     - Reactive Power, Phase B",
            "323  -  nvoReactPowerPhC     - Reactive Power, Phase C",
            "313  -  nvoAppPowerPhA        - Apparent Power, Phase A",
            "315  -  nvoAppPowerPhB        - Apparent Power, Phase B",
            "317  -  nvoAppPowerPhC        - Apparent Power, Phase C",
            "325  -  nvoPresRealDmnd       - Total Real Power Present Demand",
            "327  -  nvoPresReactDmnd     - Total Reactive Power Present Demand",
            "329  -  nvoPresAppDmnd        - Total Apparent Power Present Demand",
            "331  -  nvoMaxRealDmnd        - Total Real Power Max Demand",
            "333  -  nvoMaxReactDmnd     - Total Reactive Power Max Demand",
            "335  -  nvoMaxAppDmnd        - Total Apparent Power Max Demand",
            "269  -  nvoAvgLLVoltage         - Average Line to Line Voltage",
            "271  -  nvoAvgLNVoltage        - Average Line to Neutral Voltage",
            "287  -  nvoLLVoltageAB           - Line to Line Voltage, Phase A-B",
            "289  -  nvoLLVoltageBC           - Line to Line Voltage, Phase B-C",
            "291  -  nvoLLVoltageAC           - Line to Line Voltage, Phase A-C",
            "293  -  nvoLNVoltagePhA        - Line to Neutral Voltage, Phase A",
            "295  -  nvoLNVoltagePhB        - Line to Neutral Voltage, Phase B",
            "297  -  nvoLNVoltagePhC        - Line to Neutral Voltage, Phase C",
            "273  -  nvoAvgCurrent             - Average Current",
            "299  -  nvoCurrentPhA            - Current, Phase A",
            "301  -  nvoCurrentPhB            - Current, Phase B",
            "303  -  nvoCurrentPhC            - Current, Phase C",
            "267  -  nvoAvgPwrFactor       - Total Power Factor (Total kW / Total kVA)",
            "281  -  nvoPwrFactorPhA      - Power Factor, Phase A",
            "283  -  nvoPwrFactorPhB      - Power Factor, Phase B",
            "285  -  nvoPwrFactorPhC      - Power Factor, Phase C",
            "307  -  nvoFrequency              - Frequency (derived from Phase A)"});
            this.cb_logging_point3.Location = new System.Drawing.Point(5, 167);
            this.cb_logging_point3.Name = "cb_logging_point3";
            this.cb_logging_point3.Size = new System.Drawing.Size(752, 21);
            this.cb_logging_point3.TabIndex = 2;
            // 
            // button_log_applySettings
            // 
            this.button_log_applySettings.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_log_applySettings.ForeColor = System.Drawing.Color.MidnightBlue;
            this.button_log_applySettings.Location = new System.Drawing.Point(308, 301);
            this.button_log_applySettings.Name = "button_log_applySettings";
            this.button_log_applySettings.Size = new System.Drawing.Size(151, 34);
            this.button_log_applySettings.TabIndex = 6;
            this.button_log_applySettings.Text = "APPLY SETTINGS";
            this.button_log_applySettings.UseVisualStyleBackColor = true;

            InitializeSettingsTabs();
            InitializeStatusEnergyDemandPanels();
            InitializeInstantaneousPanel();
            FinishInitializeComponent();
        }

        private void FinishInitializeComponent()
        {
            this.showDiagnosticsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideDiagnosticsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.advancedToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showDiagnosticsToolStripMenuItem,
            this.hideDiagnosticsToolStripMenuItem});
            // 
            // showDiagnosticsToolStripMenuItem
            // 
            this.showDiagnosticsToolStripMenuItem.Name = "showDiagnosticsToolStripMenuItem";
            this.showDiagnosticsToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.showDiagnosticsToolStripMenuItem.Text = "Show Diagnostics Console";
            this.showDiagnosticsToolStripMenuItem.Click += new System.EventHandler(this.showDiagnosticsToolStripMenuItem_Click);
            // 
            // hideDiagnosticsToolStripMenuItem
            // 
            this.hideDiagnosticsToolStripMenuItem.Name = "hideDiagnosticsToolStripMenuItem";
            this.hideDiagnosticsToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.hideDiagnosticsToolStripMenuItem.Text = "Hide Diagnostics Console";
            this.hideDiagnosticsToolStripMenuItem.Click += new System.EventHandler(this.hideDiagnosticsToolStripMenuItem_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(6, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(145, 18);
            this.label2.TabIndex = 15;
            this.label2.Text = "Avg Voltage L-N:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(6, 49);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(145, 18);
            this.label7.TabIndex = 8;
            this.label7.Text = "Avg Voltage L-L:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(6, 76);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(145, 18);
            this.label4.TabIndex = 16;
            this.label4.Text = "Avg Current:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 103);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(145, 18);
            this.label1.TabIndex = 19;
            this.label1.Text = "Frequency:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tb_Avg_LLVoltage
            // 
            this.tb_Avg_LLVoltage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_Avg_LLVoltage.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_Avg_LLVoltage.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_Avg_LLVoltage.Location = new System.Drawing.Point(155, 46);
            this.tb_Avg_LLVoltage.Name = "tb_Avg_LLVoltage";
            this.tb_Avg_LLVoltage.ReadOnly = true;
            this.tb_Avg_LLVoltage.Size = new System.Drawing.Size(80, 21);
            this.tb_Avg_LLVoltage.TabIndex = 1;
            this.tb_Avg_LLVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_Avg_Current
            // 
            this.tb_Avg_Current.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_Avg_Current.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_Avg_Current.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_Avg_Current.Location = new System.Drawing.Point(155, 73);
            this.tb_Avg_Current.Name = "tb_Avg_Current";
            this.tb_Avg_Current.ReadOnly = true;
            this.tb_Avg_Current.Size = new System.Drawing.Size(80, 21);
            this.tb_Avg_Current.TabIndex = 2;
            this.tb_Avg_Current.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_Freq
            // 
            this.tb_Freq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_Freq.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_Freq.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_Freq.Location = new System.Drawing.Point(155, 100);
            this.tb_Freq.Name = "tb_Freq";
            this.tb_Freq.ReadOnly = true;
            this.tb_Freq.Size = new System.Drawing.Size(80, 21);
            this.tb_Freq.TabIndex = 3;
            this.tb_Freq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.tb_Avg_PF);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.tb_Inst_RealPower);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.tb_Inst_ReactPower);
            this.groupBox2.Controls.Add(this.tb_Inst_ApparentPower);
            this.groupBox2.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(285, 26);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(275, 139);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(6, 103);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(125, 18);
            this.label8.TabIndex = 28;
            this.label8.Text = "Power Factor:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tb_Avg_PF
            // 
            this.tb_Avg_PF.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_Avg_PF.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_Avg_PF.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_Avg_PF.Location = new System.Drawing.Point(135, 100);
            this.tb_Avg_PF.Name = "tb_Avg_PF";
            this.tb_Avg_PF.ReadOnly = true;
            this.tb_Avg_PF.Size = new System.Drawing.Size(80, 21);
            this.tb_Avg_PF.TabIndex = 3;
            this.tb_Avg_PF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(220, 76);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(34, 15);
            this.label16.TabIndex = 27;
            this.label16.Text = "kVA";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(220, 49);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(43, 15);
            this.label15.TabIndex = 26;
            this.label15.Text = "kVAR";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(220, 22);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(27, 15);
            this.label14.TabIndex = 25;
            this.label14.Text = "kW";
            // 
            // tb_Inst_RealPower
            // 
            this.tb_Inst_RealPower.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_Inst_RealPower.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_Inst_RealPower.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_Inst_RealPower.Location = new System.Drawing.Point(135, 19);
            this.tb_Inst_RealPower.Name = "tb_Inst_RealPower";
            this.tb_Inst_RealPower.ReadOnly = true;
            this.tb_Inst_RealPower.Size = new System.Drawing.Size(80, 21);
            this.tb_Inst_RealPower.TabIndex = 0;
            this.tb_Inst_RealPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(6, 49);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(125, 18);
            this.label5.TabIndex = 8;
            this.label5.Text = "React Power:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(125, 18);
            this.label3.TabIndex = 15;
            this.label3.Text = "Real Power:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(6, 76);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(125, 18);
            this.label6.TabIndex = 16;
            this.label6.Text = "App Power:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tb_Inst_ReactPower
            // 
            this.tb_Inst_ReactPower.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_Inst_ReactPower.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_Inst_ReactPower.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_Inst_ReactPower.Location = new System.Drawing.Point(135, 46);
            this.tb_Inst_ReactPower.Name = "tb_Inst_ReactPower";
            this.tb_Inst_ReactPower.ReadOnly = true;
            this.tb_Inst_ReactPower.Size = new System.Drawing.Size(80, 21);
            this.tb_Inst_ReactPower.TabIndex = 1;
            this.tb_Inst_ReactPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_Inst_ApparentPower
            // 
            this.tb_Inst_ApparentPower.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_Inst_ApparentPower.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_Inst_ApparentPower.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_Inst_ApparentPower.Location = new System.Drawing.Point(135, 73);
            this.tb_Inst_ApparentPower.Name = "tb_Inst_ApparentPower";
            this.tb_Inst_ApparentPower.ReadOnly = true;
            this.tb_Inst_ApparentPower.Size = new System.Drawing.Size(80, 21);
            this.tb_Inst_ApparentPower.TabIndex = 2;
            this.tb_Inst_ApparentPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tabControl_Main
            // 
            this.tabControl_Main.Controls.Add(this.tab_NVs);
            this.tabControl_Main.Controls.Add(this.tab_Log);
            this.tabControl_Main.Controls.Add(this.tab_Diagnostics);
            this.tabControl_Main.Controls.Add(this.tab_Setup);
            this.tabControl_Main.Controls.Add(this.tab_Prop);
            this.tabControl_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_Main.Location = new System.Drawing.Point(0, 24);
            this.tabControl_Main.Name = "tabControl_Main";
            this.tabControl_Main.SelectedIndex = 0;
            this.tabControl_Main.Size = new System.Drawing.Size(797, 594);
            this.tabControl_Main.TabIndex = 1;
            this.tabControl_Main.SelectedIndexChanged += new System.EventHandler(this.tab_Control_SelectedIndexChanged);
            // 
            // E50PluginForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.ClientSize = new System.Drawing.Size(797, 640);
            this.Controls.Add(this.tabControl_Main);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.Icon = global::PELRARO.E50LON.Properties.Resources.Pelraro;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "E50PluginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Pelraro E50 LNS Plugin";
            this.VisibleChanged += new System.EventHandler(this.E50PluginForm_VisibleChanged);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.tab_Diagnostics.ResumeLayout(false);
            this.tab_Diagnostics.PerformLayout();
            this.tab_Log.ResumeLayout(false);
            this.tab_Log.PerformLayout();
            this.colpan_log_download.ResumeLayout(false);
            this.colpan_log_download.PerformLayout();
            this.groupBox24.ResumeLayout(false);
            this.groupBox24.PerformLayout();
            this.panel_Log_NewFile.ResumeLayout(false);
            this.panel_Log_NewFile.PerformLayout();
            this.gb_log_numRecordsToGet.ResumeLayout(false);
            this.gb_log_numRecordsToGet.PerformLayout();
            this.groupBox25.ResumeLayout(false);
            this.groupBox25.PerformLayout();
            this.panel_Log_Append.ResumeLayout(false);
            this.panel_Log_Append.PerformLayout();
            this.colpan_log_info.ResumeLayout(false);
            this.colpan_log_setup.ResumeLayout(false);
            this.groupBox29.ResumeLayout(false);
            this.groupBox29.PerformLayout();
            this.groupBox30.ResumeLayout(false);
            this.groupBox30.PerformLayout();
            this.tab_Prop.ResumeLayout(false);
            this.tab_Prop.PerformLayout();
            this.colpan_prop_other.ResumeLayout(false);
            this.colpan_prop_heartbeat.ResumeLayout(false);
            this.colpan_prop_throttle.ResumeLayout(false);
            this.tab_Setup.ResumeLayout(false);
            this.tab_Setup.PerformLayout();
            this.colpan_setup_othersettings.ResumeLayout(false);
            this.colpan_setup_installationDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_SystemType)).EndInit();
            this.tab_NVs.ResumeLayout(false);
            this.tab_NVs.PerformLayout();
            this.splitContainer_NVs.Panel1.ResumeLayout(false);
            this.splitContainer_NVs.Panel1.PerformLayout();
            this.splitContainer_NVs.Panel2.ResumeLayout(false);
            this.splitContainer_NVs.Panel2.PerformLayout();
            this.splitContainer_NVs.ResumeLayout(false);
            this.panel_Status.ResumeLayout(false);
            this.panel_Status.PerformLayout();
            this.colpan_nvs_stat_time.ResumeLayout(false);
            this.colpan_nvs_stat_alerts.ResumeLayout(false);
            this.colpan_nvs_stat_meterInfo.ResumeLayout(false);
            this.panel_Energy.ResumeLayout(false);
            this.panel_Energy.PerformLayout();
            this.colpan_nvs_pulseCounters.ResumeLayout(false);
            this.colpan_nvs_energy.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel_Demand.ResumeLayout(false);
            this.panel_Demand.PerformLayout();
            this.colpan_nvs_demand_max.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.colpan_nvs_demand_present.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.panel_Instantaneous.ResumeLayout(false);
            this.panel_Instantaneous.PerformLayout();
            this.colpan_nvs_inst_CPhase.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.colpan_nvs_inst_BPhase.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.colpan_nvs_inst_APhase.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.colpan_nvs_inst_3Phase.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabControl_Main.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
