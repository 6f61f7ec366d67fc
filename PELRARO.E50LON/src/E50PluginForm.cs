/*
 * Declares the main window of a plugin for a power meter as a partial class of PluginFormBase. It
 * holds the state that the UI, timers and background threads share: wait handles that signal a
 * polling thread and a log download, counters and buffers for downloaded log records, references
 * to LON network variables and their monitor points, and the WinForms controls. The constructor
 * builds the controls, then sizes and centres the window, selects the starting poll rate and hides
 * the diagnostics tab. It also wires the polling timer and creates three threading timers that
 * stay idle until something schedules them. The finalizer and Dispose release those timers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Timers;

using Echelon.LNS.Interop;
using Echelon.LNS.Plugin;
using OVT.CustomControls;


namespace PELRARO.E50LON
{
//================================================================================
// Main Plugin Form Class
//================================================================================
    internal partial class E50PluginForm : PluginFormBase
    {
//================================================================================
// Private Data
//================================================================================
        String[] ALERTBITSTRINGS =  new String[] {
            "Phase A Voltage out of range", 
            "Phase B Voltage out of range", 
            "Phase C Voltage out of range", 
            "Phase A Current out of range",
            "Phase B Current out of range",
            "Phase C Current out of range",
            "Frequency out of the range or 45 to 65 Hz, or there is "
	  		+ "insufficient voltage to determine frequency",
            "Internal data bus communication problem",
            "Phase Loss A",
            "Phase Loss B",
            "Phase Loss C",
            "Low Power Factor on A with one or more phases having a PF less than 0.5 "
            + "due to mis-wiring of phases",
            "Low Power Factor on B",
            "Low Power Factor on C",
            "",
            ""};

        /// <summary>
        /// AutoReset: one Set releases a single waiting thread, and the handle then resets by
        /// itself, so each Set wakes the waiter once. It starts unsignaled, so nothing is pending
        /// when the form is built.
        /// </summary>
        public EventWaitHandle evChangePollRate = new EventWaitHandle(false, EventResetMode.AutoReset);	// Tells polling thread to change poll rate
        /// <summary>
        /// ManualReset: once Set, it stays signaled and every wait on it returns at once until
        /// Reset is called. A thread that checks it late still sees the stop request.
        /// </summary>
        public EventWaitHandle evStopPolling = new EventWaitHandle(false, EventResetMode.ManualReset);		// Tells polling thread to stop
		/// <summary>
		/// Starts unsignaled and, being ManualReset, stays set after a Set until something calls
		/// Reset. The next handle follows the same rule.
		/// </summary>
		public EventWaitHandle evAbortLogDownload = new EventWaitHandle( false, EventResetMode.ManualReset );
        /// <summary>
        /// ManualReset and unsignaled at start. After a Set it releases any number of waiters until
        /// it is reset.
        /// </summary>
        public EventWaitHandle evLogDownloadAborted = new EventWaitHandle( false, EventResetMode.ManualReset );
        /// <summary>
        /// The only log handle created signaled (initial state true). A wait on it returns
        /// immediately even before any abort has taken place.
        /// </summary>
        public EventWaitHandle evLogAbortCleared = new EventWaitHandle( true, EventResetMode.ManualReset );

        int mEndingPollRate = 0;

		/// <summary>
		/// Non-generic Hashtable: keys and values come back as object and must be cast. Reading a
		/// missing key through the indexer returns null rather than throwing.
		/// </summary>
		Hashtable			propControlHash;
		AboutForm			theAboutForm;

		private string LoggingMonSetName = "LogMSet";

		/// <summary>
		/// Four entries, all false at start. Its length matches iSavedLogPoints, so the same index
		/// range 0 to 3 fits both arrays.
		/// </summary>
		bool[] bLogValuesAreFloat = new bool[4];
		

		bool bLoggingModel = false;

        // Timer declarations for log logic/controls
        System.Threading.Timer logAbortClearTimer;
        /// <summary>
        /// Like logAbortClearTimer above, this timer and the next are created in the constructor
        /// with only a callback. Each stays idle until Change gives it a due time.
        /// </summary>
        System.Threading.Timer logControlTimer;
        System.Threading.Timer logIntervalChangeWaitTimer;

        private LogSettings logFileSettings = new LogSettings();	// Contains the log data member of the FW Settings struct.
                                                                    // This variable is set when either creating a new file or 
                                                                    // setting settings from an existing file. It is used to 
                                                                    // get the log download parameters from the file at log request
                                                                    // download time

		private int				iTotalLogRecordsReceived = 0;
		private int				iNumLogRecordsReceived = 0;
        /// <summary>
        /// new DateTime() equals DateTime.MinValue. Until one or both are assigned, start and end
        /// are equal, and subtracting them gives TimeSpan.Zero.
        /// </summary>
        DateTime dtLogIntervalChangeWaitStart = new DateTime();
        DateTime dtLogIntervalChangeWaitEnd = new DateTime();
        private bool bLogIntervalChangeWait = false;
		double dLogProgress = 0.0;

        /// <summary>
        /// These four flags start false, and iSavedLoggingInterval and the four iSavedLogPoints
        /// entries below start at zero.
        /// </summary>
        bool bLogWait = false;
        bool bRTCResetOnLastInterval = false;
        bool bReEnableLogging = false;
        bool bResetLoggingInterval = false;
        int iSavedLoggingInterval = 0;
        int[] iSavedLogPoints = new int[4];
		private int				iCpLoggedData;
		private int				iNvoIntEnrgScale = 0;

		/// <summary>
		/// Fixed capacity of 7000 entries. An index of 7000 or more throws
		/// IndexOutOfRangeException, so any counter used to index it, such as iLogArrayIndex, must
		/// stay below 7000.
		/// </summary>
		LogRecord[] LogRecords = new LogRecord[7000];
		/// <summary>
		/// 200 entries, the same length as bPacketsReceived below, so both accept the index range 0
		/// to 199.
		/// </summary>
		LogRecord[] TempLogRecords = new LogRecord[200];

		int iLogRequestStartReg = 8000;
		/// <summary>
		/// Starts at 0, the first slot of LogRecords.
		/// </summary>
		int iLogArrayIndex = 0;
		
		private LogFile logCSV;
		private bool b_GettingLog = false;
		bool[] bPacketsReceived = new bool[200];
		/// <summary>
		/// Starts false, like b_GettingLog above. Both are plain fields with no lock or volatile,
		/// so a write on one thread is not guarded against a read on another.
		/// </summary>
		private bool bCheckDateBeforeWritingLogRecords = false;

        /// <summary>
        /// Both rates start at 5. The constructor turns iNewPollRate into the string "5" to pick
        /// the matching cb_PollRate entry.
        /// </summary>
        int iNewPollRate = 5;
        int iCurrentPollRate = 5;
		int iNumRecordsRequested;

        private string sObjectServerName = "LcaObjectServer1";

//************************************************************
//		Private Lon Objects
//************************************************************

		private LcaNetworkVariable			nvoLoggedData;
		/// <summary>
		/// Each of these network variables, and nvoLoggedData above, has a matching
		/// LcaNvMonitorPoint field below, named with the mp_ prefix.
		/// </summary>
		private LcaNetworkVariable			nviRequestSample;
		private LcaNetworkVariable			nviLogRequestLen;
		private LcaNetworkVariable			nvoLogStatus;
		private LcaNetworkVariable			nvoLogNewestTime;
        private LcaNetworkVariable          nvoAlert;

		/// <summary>
		/// Six monitor points, one for each network variable field above. Like every reference-type
		/// field here, they are null until assigned.
		/// </summary>
		private LcaNvMonitorPoint mp_nvoAlert;
		private LcaNvMonitorPoint mp_nvoLoggedData;
		private LcaNvMonitorPoint mp_nvoLogStatus;
		private LcaNvMonitorPoint mp_nvoLogNewestTime;
		private LcaNvMonitorPoint mp_nviRequestSample;
		private LcaNvMonitorPoint mp_nviLogRequestLen;

		private LcaObjectServer obServer;
		private LcaAppDevice
			netAppDevice;

		/// <summary>
		/// Holds the monitor set, the set collection, the interface, the variable list and the
		/// point list. Each is null until assigned.
		/// </summary>
		private LcaMonitorSet					monSet;
		private LcaMonitorSets					MyMonitorSets;
		private LcaInterface						myInterface;
		private LcaNetworkVariables			myNVs;
		private LcaNvMonitorPoints				SetMonitorPoints;

		private LcaNetwork MonitorNet;


//************************************************************
//		Private flags used to track communications with the meter
//*************************************************************
		public EventWaitHandle evPluginStarted = new EventWaitHandle(false, EventResetMode.ManualReset);
		/// <summary>
		/// These six flags start false, the default for an unassigned bool field.
		/// </summary>
		private bool bGettingCurrentConfig;
		private bool bGettingPropSettings;
		private bool bGettingLogSettings;
		private bool bSendingConfigToDevice;
		private bool bSendingLogConfigToDevice;
		private bool bApplyingPropSettings;
		/// <summary>
		/// The PANEL value is cast so it can be stored and compared as a plain int. The form starts
		/// on the instantaneous panel.
		/// </summary>
		int iNVPanelShown = (int)PANEL.INSTANTANEOUS;
		/// <summary>
		/// Not created in the constructor. The finalizer disposes it inside a Locker_Status lock,
		/// and only when both are non-null.
		/// </summary>
		private System.Threading.Timer StatusClearTimer;

		// FADING
		private bool bFadeIn;
		/// <summary>
		/// A System.Timers.Timer, unlike the System.Threading.Timer log timers. The finalizer and
		/// Dispose both release it when it is non-null, and the constructor calls
		/// InitializeFadeTimer.
		/// </summary>
		protected internal System.Timers.Timer fadeTimer;
		private double mStep = .02;
		/// <summary>
		/// Both handles are ManualReset and unsignaled. Once set, every waiter passes until Reset
		/// is called.
		/// </summary>
		public EventWaitHandle evFullyVisible = new EventWaitHandle(false, EventResetMode.ManualReset);
		public EventWaitHandle evQuit = new EventWaitHandle(false, EventResetMode.ManualReset);
		//


		private LcaAppDevice theDevice;
		/// <summary>
		/// A private object that no code outside this class can reach, so a lock on it cannot be
		/// taken from outside.
		/// </summary>
		private object FadeLock = new object();
		/// <summary>
		/// Created with default settings: not enabled, with a 100 ms Interval. The constructor sets
		/// AutoReset and attaches Elapsed but does not start it.
		/// </summary>
		private System.Timers.Timer PollingTimer = new System.Timers.Timer();

//************************************************************
//		Form controls
//************************************************************
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel statusstrip_text1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolTip SetupTip;
		private System.Windows.Forms.ToolTip SetupFieldTip;
		private System.Windows.Forms.ToolStripMenuItem templateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveToTemplateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem loadFromTemplateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem advancedToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem preUninstallPluginToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem forceLoggingShownToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem showDiagnosticsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem hideDiagnosticsToolStripMenuItem;
		/// <summary>
		/// Removed from tabControl_Main in the constructor. This field still holds the page object,
		/// so the same page can be inserted again.
		/// </summary>
		private System.Windows.Forms.TabPage tab_Diagnostics;
		private System.Windows.Forms.TextBox TextBox_Main;
		private System.Windows.Forms.Label Label_Main;
		private System.Windows.Forms.TabPage tab_Log;
		private OVT.CustomControls.CollapsiblePanel colpan_log_download;
		private System.Windows.Forms.GroupBox groupBox24;
		private System.Windows.Forms.Panel panel_Log_NewFile;
		private System.Windows.Forms.TextBox tb_Log_Filename;
		private System.Windows.Forms.TextBox tb_log_numRecords;
		private System.Windows.Forms.CheckBox checkBox_Log_AppendDate;
		private System.Windows.Forms.RadioButton radioButton_NewLog;
		private System.Windows.Forms.Label label_Log_Filename;
		private System.Windows.Forms.Button button_Log_ChoosePath;
		private System.Windows.Forms.Label label_logTimeRemaining;
		private System.Windows.Forms.GroupBox groupBox25;
		private System.Windows.Forms.Panel panel_Log_Append;
		private System.Windows.Forms.RadioButton radioButton_AppendLog;
		private System.Windows.Forms.Button button_Log_ChooseFile;
		private System.Windows.Forms.ProgressBar logProgressBar;
		private System.Windows.Forms.Button button_dlLog;
		private OVT.CustomControls.CollapsiblePanel colpan_log_info;
		private System.Windows.Forms.TextBox tb_log_newestTime;
		private System.Windows.Forms.TextBox tb_log_days;
		private System.Windows.Forms.Button button_resetLog;
		private System.Windows.Forms.TextBox tb_log_overflowCount;
		private System.Windows.Forms.Label label117;
		private System.Windows.Forms.TextBox tb_log_entries;
		private System.Windows.Forms.Label label116;
		private System.Windows.Forms.Label label114;
		private System.Windows.Forms.Label label94;
		private OVT.CustomControls.CollapsiblePanel colpan_log_setup;
		private System.Windows.Forms.Button button_log_getSettings;
		private System.Windows.Forms.Button button_log_applySettings;
		private System.Windows.Forms.GroupBox groupBox30;
		private System.Windows.Forms.RadioButton radioButton_log_singleShot;
		private System.Windows.Forms.RadioButton radioButton_log_circular;
		private System.Windows.Forms.GroupBox groupBox29;
		private System.Windows.Forms.RadioButton radioButton_logging_enabled;
		private System.Windows.Forms.RadioButton radioButton_logging_disabled;
		private System.Windows.Forms.Label label199;
		private System.Windows.Forms.Label label198;
		private System.Windows.Forms.Label label197;
		private System.Windows.Forms.ComboBox cb_logging_point1;
		private System.Windows.Forms.ComboBox cb_logging_point3;
		private System.Windows.Forms.ComboBox cb_logging_point2;
		private System.Windows.Forms.TabPage tab_Prop;
		private OVT.CustomControls.CollapsiblePanel colpan_prop_other;
		private System.Windows.Forms.TextBox tb_cpPulseCount;
		private System.Windows.Forms.Label label109;
		private System.Windows.Forms.Label label92;
		private System.Windows.Forms.Label label107;
		private System.Windows.Forms.Label label88;
		private System.Windows.Forms.TextBox tb_cpMaxNvSntPerSec;
		private OVT.CustomControls.CollapsiblePanel colpan_prop_heartbeat;
		private System.Windows.Forms.Label label106;
		private System.Windows.Forms.TextBox tb_cpAlert;
		private System.Windows.Forms.Label label86;
		private System.Windows.Forms.Label label104;
		private System.Windows.Forms.Label label78;
		private System.Windows.Forms.TextBox tb_cpEnrgyResetCnt;
		private System.Windows.Forms.Label label105;
		private System.Windows.Forms.TextBox tb_cpStartupCount;
		private System.Windows.Forms.Label label85;
		private System.Windows.Forms.Button button_prop_getSettings;
		private System.Windows.Forms.Button button_prop_ApplySettings;
		private OVT.CustomControls.CollapsiblePanel colpan_prop_throttle;
		private System.Windows.Forms.Label label87;
		private System.Windows.Forms.TextBox tb_cpAllEnergy;
		private System.Windows.Forms.Label label79;
		private System.Windows.Forms.TextBox tb_cpAllCurrent;
		private System.Windows.Forms.Label label101;
		private System.Windows.Forms.Label label100;
		private System.Windows.Forms.Label label103;
		private System.Windows.Forms.Label label98;
		private System.Windows.Forms.Label label97;
		private System.Windows.Forms.Label label99;
		private System.Windows.Forms.Label label83;
		private System.Windows.Forms.TextBox tb_cpAllPower;
		private System.Windows.Forms.Label label82;
		private System.Windows.Forms.TextBox tb_cpAllVoltage;
		private System.Windows.Forms.TextBox tb_cpFrequency;
		private System.Windows.Forms.Label label81;
		private System.Windows.Forms.Label label80;
		private System.Windows.Forms.Label label77;
		private System.Windows.Forms.TextBox tb_cpAllPowerFactor;
		private System.Windows.Forms.Label label76;
		private System.Windows.Forms.ComboBox cb_cpLoggedData;
		private System.Windows.Forms.TabPage tab_Setup;
		private System.Windows.Forms.Button button_Config_getSettings;
		private System.Windows.Forms.Button button_Config_ApplySettings;
		private OVT.CustomControls.CollapsiblePanel colpan_setup_othersettings;
		private System.Windows.Forms.TextBox tb_PhaseLossVoltage;
		private System.Windows.Forms.TextBox tb_PhaseLossImbalance;
		private System.Windows.Forms.Label label_Setup_PhaseLossVoltage;
		private System.Windows.Forms.Label label_Setup_PhaseLossImbalance;
		private System.Windows.Forms.ComboBox cb_displayUnits;
		private System.Windows.Forms.Label label_setup_displayUnits;
		private System.Windows.Forms.Label label_Setup_NumDemandSubintervals;
		private System.Windows.Forms.ComboBox cb_DemandSubinteral_Count;
		private System.Windows.Forms.Label label_Setup_DemandSubIntervalLength;
		private System.Windows.Forms.TextBox tb_DemandSubinterval_Length;
		private OVT.CustomControls.CollapsiblePanel colpan_setup_installationDetails;
		private System.Windows.Forms.ComboBox cb_SystemType;
		private System.Windows.Forms.PictureBox PictureBox_SystemType;
		private System.Windows.Forms.Label label_Setup_SystemVoltage;
		private System.Windows.Forms.Label label_Setup_SystemType;
		private System.Windows.Forms.TextBox tb_PTRatio;
		private System.Windows.Forms.Label label_Setup_PTRatio;
		private System.Windows.Forms.TextBox tb_SystemVoltage;
		private System.Windows.Forms.Label label_Setup_CTSecondary;
		private System.Windows.Forms.Label label_Setup_CTPrimary;
		private System.Windows.Forms.TextBox tb_CTPrimaryAmps;
		private System.Windows.Forms.ComboBox cb_CTSecondary;
		private System.Windows.Forms.TabPage tab_NVs;
		private System.Windows.Forms.SplitContainer splitContainer_NVs;
		/// <summary>
		/// Resized in the constructor to the right pane of splitContainer_NVs, minus 2 pixels in
		/// width and height.
		/// </summary>
		private System.Windows.Forms.Panel panel_Demand;
		private OVT.CustomControls.CollapsiblePanel colpan_nvs_demand_max;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.Button button_maxDmndReset;
		private System.Windows.Forms.Label label61;
		private System.Windows.Forms.Label label65;
		private System.Windows.Forms.Label label66;
		private System.Windows.Forms.TextBox tb_demand_max_real;
		private System.Windows.Forms.Label label67;
		private System.Windows.Forms.Label label68;
		private System.Windows.Forms.Label label69;
		private System.Windows.Forms.TextBox tb_demand_max_react;
		private System.Windows.Forms.TextBox tb_demand_max_app;
		private OVT.CustomControls.CollapsiblePanel colpan_nvs_demand_present;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Label label58;
		private System.Windows.Forms.Label label59;
		private System.Windows.Forms.Label label60;
		private System.Windows.Forms.TextBox tb_demand_present_real;
		private System.Windows.Forms.Label label62;
		private System.Windows.Forms.Label label63;
		private System.Windows.Forms.Label label64;
		private System.Windows.Forms.TextBox tb_demand_present_reactive;
		private System.Windows.Forms.TextBox tb_demand_present_apparent;
		/// <summary>
		/// Sized the same way as panel_Demand, from splitContainer_NVs.Panel2.
		/// </summary>
		private System.Windows.Forms.Panel panel_Energy;
		private OVT.CustomControls.CollapsiblePanel colpan_nvs_pulseCounters;
		private System.Windows.Forms.Label label_pulseCounter2;
		private System.Windows.Forms.Button button_resetPulseCounters;
		private System.Windows.Forms.TextBox tb_pulseCounter2;
		private System.Windows.Forms.Label label_pulseCounter1;
		private System.Windows.Forms.TextBox tb_pulseCounter1;
		private OVT.CustomControls.CollapsiblePanel colpan_nvs_energy;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.Label label112;
		private System.Windows.Forms.Label label113;
		private System.Windows.Forms.TextBox tb_energy_real_phC;
		private System.Windows.Forms.Label label110;
		private System.Windows.Forms.Label label111;
		private System.Windows.Forms.TextBox tb_energy_real_phB;
		private System.Windows.Forms.Label label72;
		private System.Windows.Forms.Label label73;
		private System.Windows.Forms.TextBox tb_energy_real_phA;
		private System.Windows.Forms.Label label74;
		private System.Windows.Forms.Label label75;
		private System.Windows.Forms.TextBox tb_energy_real_total;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.Label label70;
		private System.Windows.Forms.Label label102;
		private System.Windows.Forms.TextBox tb_energy_react_total;
		private System.Windows.Forms.GroupBox groupBox15;
		private System.Windows.Forms.Label label71;
		private System.Windows.Forms.Label label108;
		private System.Windows.Forms.TextBox tb_energy_apparent_total;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label90;
		private System.Windows.Forms.Button button_resetEnergy;
		private System.Windows.Forms.TextBox tb_energyResetCnt;
		/// <summary>
		/// Sized the same way as panel_Demand, from splitContainer_NVs.Panel2.
		/// </summary>
		private System.Windows.Forms.Panel panel_Status;
		private OVT.CustomControls.CollapsiblePanel colpan_nvs_stat_time;
		private System.Windows.Forms.Label label123;
		private System.Windows.Forms.TextBox tb_meterTime;
		private System.Windows.Forms.DateTimePicker dtPicker_manualTime;
		private System.Windows.Forms.Button button_setManualTime;
		private System.Windows.Forms.Button button_syncTimeToPC;
		private OVT.CustomControls.CollapsiblePanel colpan_nvs_stat_alerts;
		private System.Windows.Forms.RichTextBox rtbAlert;
		private OVT.CustomControls.CollapsiblePanel colpan_nvs_stat_meterInfo;
		private System.Windows.Forms.Label label125;
		private System.Windows.Forms.TextBox tb_firmwareVersions;
		private System.Windows.Forms.TextBox tb_serialNumber;
		private System.Windows.Forms.Label label122;
		private System.Windows.Forms.Label label124;
		private System.Windows.Forms.TextBox tb_meterModel;
		private System.Windows.Forms.Label label_PollRate;
		/// <summary>
		/// The constructor sets SelectedItem to the string form of iNewPollRate. ComboBox matches
		/// items by equality, so a string "5" finds a string item but not a boxed int 5.
		/// </summary>
		private System.Windows.Forms.ComboBox cb_PollRate;
		private System.Windows.Forms.Button button_Instantaneous;
		private System.Windows.Forms.Button button_Status;
		private System.Windows.Forms.Button button_Energy;
		private System.Windows.Forms.Button button_Demand;
		private System.Windows.Forms.Panel panel_Instantaneous;
		private OVT.CustomControls.CollapsiblePanel colpan_nvs_inst_CPhase;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.TextBox tb_volt_CN;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.TextBox tb_current_C;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.TextBox tb_volt_CB;
		private System.Windows.Forms.TextBox tb_volt_CA;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Label label218;
		private System.Windows.Forms.TextBox tb_PF_C;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.TextBox tb_Inst_RealPower_C;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.TextBox tb_Inst_ReactPower_C;
		private System.Windows.Forms.TextBox tb_Inst_ApparentPower_C;
		private OVT.CustomControls.CollapsiblePanel colpan_nvs_inst_BPhase;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.TextBox tb_volt_BN;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.TextBox tb_current_B;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.TextBox tb_volt_BA;
		private System.Windows.Forms.TextBox tb_volt_BC;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label217;
		private System.Windows.Forms.TextBox tb_PF_B;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.TextBox tb_Inst_RealPower_B;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.TextBox tb_Inst_ReactPower_B;
		private System.Windows.Forms.TextBox tb_Inst_ApparentPower_B;
		private OVT.CustomControls.CollapsiblePanel colpan_nvs_inst_APhase;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TextBox tb_volt_AN;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.TextBox tb_current_A;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.TextBox tb_volt_AB;
		private System.Windows.Forms.TextBox tb_volt_AC;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label216;
		private System.Windows.Forms.TextBox tb_PF_A;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox tb_Inst_RealPower_A;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox tb_Inst_ReactPower_A;
		private System.Windows.Forms.TextBox tb_Inst_ApparentPower_A;
		private OVT.CustomControls.CollapsiblePanel colpan_nvs_inst_3Phase;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox tb_Avg_LNVoltage;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox tb_Freq;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tb_Avg_LLVoltage;
		private System.Windows.Forms.TextBox tb_Avg_Current;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox tb_Inst_RealPower;
		private System.Windows.Forms.TextBox tb_Avg_PF;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox tb_Inst_ReactPower;
		private System.Windows.Forms.TextBox tb_Inst_ApparentPower;
		/// <summary>
		/// Holds the tab pages. The constructor removes tab_Diagnostics from it, so the diagnostics
		/// tab is not shown at start.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl_Main;
		private System.Windows.Forms.RadioButton radioButton_log_getCustomNumRecords;
		private System.Windows.Forms.RadioButton radioButton_log_getAllRecords;
		private System.Windows.Forms.GroupBox gb_log_numRecordsToGet;
		private System.Windows.Forms.ToolStripStatusLabel label_pollingStatus;
		private System.Windows.Forms.ToolStripMenuItem PollingRestartToolStripMenuItem;
		private System.Windows.Forms.Label label_newLogFilepath;
		private System.Windows.Forms.Label label_ExistingLogFilePath;

//************************************************************
//		E50PluginForm Constructor
//************************************************************
        public E50PluginForm()
		{
			// Traced before InitializeComponent, so it runs while none of the form's controls
			// exist yet.
			TraceInformation("Plugin Form Constructor entered.", true);
			// Must come first: every later step in this constructor reads or changes controls that
			// it creates.
			InitializeComponent();

			// WorkingArea excludes the taskbar and docked bars, so the height check below uses the
			// usable part of the screen that holds the form.
			Rectangle scrn = Screen.FromControl(this).WorkingArea;
			// On a short screen the form is cut to 565 pixels high. For example, a working area
			// 600 high gives a 565-high form, while one 768 high keeps the designer height.
			if (scrn.Height < 630)
			{
				this.Height = 565;
			}
			
			// Centres the form in the working area using integer division. A 1280 by 1000 area and
			// an 800 by 600 form give the point (240, 200). The height used is the one after the
			// 565 cap, so these two steps must stay in this order.
			this.Location = new System.Drawing.Point((Screen.FromControl(this).WorkingArea.Width - this.Width) / 2,
				(Screen.FromControl(this).WorkingArea.Height - this.Height) / 2);


			// Each NV panel is sized 2 pixels smaller than the split container's right pane, so it
			// sits inside the pane's border. This must come after InitializeComponent, which sets
			// the pane size. Size is read, not Width: Mono gives 0 for the Width of a pane not yet shown.
			panel_Demand.Width = splitContainer_NVs.Panel2.Size.Width - 2;
			panel_Demand.Height = splitContainer_NVs.Panel2.Size.Height - 2;
			panel_Energy.Width = splitContainer_NVs.Panel2.Size.Width - 2;
			panel_Energy.Height = splitContainer_NVs.Panel2.Size.Height - 2;
			panel_Status.Width = splitContainer_NVs.Panel2.Size.Width - 2;
			panel_Status.Height = splitContainer_NVs.Panel2.Size.Height - 2;

			

			// With iNewPollRate at 5, this selects the entry "5". If no item equals that string,
			// the selection is not set to it.
			cb_PollRate.SelectedItem = iNewPollRate.ToString();

			// Don't show the diagnostics tab
			tabControl_Main.TabPages.Remove(tab_Diagnostics);

			// Runs after InitializeComponent, so every control it refers to already exists.
			CreateControlHashTables();
			InitializeSetupToolTip();

			// With AutoReset true, the timer raises Elapsed again every Interval once started,
			// instead of firing a single time.
			PollingTimer.AutoReset = true; // make several tries equally spaced
	        // The handler is attached once here. Attaching it again elsewhere would make each tick
	        // run PollingTimer_Elapsed twice.
	        PollingTimer.Elapsed += new ElapsedEventHandler(PollingTimer_Elapsed);

			// Called after the controls exist and before the log timers are created.
			InitializeFadeTimer();
			// Timer(TimerCallback) creates a timer with infinite due time and period, passing the
			// timer itself as state. This callback and the two below never run until Change is
			// called on their timer.
			logControlTimer = new System.Threading.Timer(LogRequestWatchdog);

			logAbortClearTimer = new System.Threading.Timer( ClearLogForRestart );

            logIntervalChangeWaitTimer = new System.Threading.Timer(RequestLogDataAfterIntervalChangeWait);

		}
		/// <summary>
		/// Runs on the finalizer thread, and only for a form whose finalization was not suppressed.
		/// Each field is checked for null because a finalizer can run even when the constructor
		/// threw before creating some timers.
		/// </summary>
		~E50PluginForm()
		{
			TraceInformation("Destroying E50PluginForm", true);
			// Checked before locking, since lock on a null reference throws ArgumentNullException.
			if (Locker_Status != null)
			{
				lock (Locker_Status)
				{
					if (StatusClearTimer != null) StatusClearTimer.Dispose();
				}
			}
			// Disposing a System.Threading.Timer stops future callbacks; a callback already
			// running can still finish afterwards.
			if (logControlTimer != null) logControlTimer.Dispose();

			// Fade Timer
			if (fadeTimer != null) fadeTimer.Dispose();

			if (logAbortClearTimer != null) logAbortClearTimer.Dispose();
			  
			if (logIntervalChangeWaitTimer != null) logIntervalChangeWaitTimer.Dispose();
		}

		/// <summary>
		/// Designer-owned components and the timers are released here; a disposed form is not
		/// finalized, so the finalizer releases the timers only of a form never disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is null when the designer created no components that need it, hence the
			// null check.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// When disposing is false, this method does not touch the timers; only an explicit
			// Dispose releases them here.
			if (disposing)
			{
				// Disposing a timer a second time is allowed, so a later disposal of the same
				// timer does no harm.
				if (logControlTimer != null) logControlTimer.Dispose();
				if (fadeTimer != null) fadeTimer.Dispose();
				if (logAbortClearTimer != null) logAbortClearTimer.Dispose();
				if (logIntervalChangeWaitTimer != null) logIntervalChangeWaitTimer.Dispose();
			}
			// Base disposal runs last, after this class has released what it owns.
			base.Dispose(disposing);
		}
    }
}
