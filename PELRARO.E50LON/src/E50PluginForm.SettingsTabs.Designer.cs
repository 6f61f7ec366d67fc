namespace PELRARO.E50LON
{
    internal partial class E50PluginForm : Echelon.LNS.Plugin.PluginFormBase
    {
		private void InitializeSettingsTabs()		{
			button_log_applySettings.Click += button_log_applySettings_Click;
			this.groupBox29.Controls.Add(this.radioButton_logging_enabled);
			this.groupBox29.Controls.Add(this.radioButton_logging_disabled);
			groupBox29.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox29.Location = new System.Drawing.Point(115, 211);
			groupBox29.Name = "groupBox29";
			groupBox29.Size = new System.Drawing.Size(258, 66);
			groupBox29.TabIndex = 3;
			groupBox29.TabStop = false;
			groupBox29.Text = "LOG ENABLING";
			radioButton_logging_enabled.AutoSize = true;
			radioButton_logging_enabled.ForeColor = System.Drawing.Color.MidnightBlue;
			radioButton_logging_enabled.Location = new System.Drawing.Point(24, 28);
			radioButton_logging_enabled.Name = "radioButton_logging_enabled";
			radioButton_logging_enabled.Size = new System.Drawing.Size(79, 19);
			radioButton_logging_enabled.TabIndex = 0;
			radioButton_logging_enabled.TabStop = true;
			radioButton_logging_enabled.Text = "Enabled";
			radioButton_logging_enabled.UseVisualStyleBackColor = true;
			radioButton_logging_enabled.CheckedChanged += radioButton_logging_enabled_CheckedChanged;
			radioButton_logging_disabled.AutoSize = true;
			radioButton_logging_disabled.Location = new System.Drawing.Point(140, 28);
			radioButton_logging_disabled.Name = "radioButton_logging_disabled";
			radioButton_logging_disabled.Size = new System.Drawing.Size(85, 19);
			radioButton_logging_disabled.TabIndex = 1;
			radioButton_logging_disabled.TabStop = true;
			radioButton_logging_disabled.Text = "Disabled";
			radioButton_logging_disabled.UseVisualStyleBackColor = true;
			radioButton_logging_disabled.CheckedChanged += radioButton_logging_disabled_CheckedChanged;
			groupBox30.Controls.Add(this.radioButton_log_singleShot);
			groupBox30.Controls.Add(this.radioButton_log_circular);
			groupBox30.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox30.Location = new System.Drawing.Point(394, 211);
			groupBox30.Name = "groupBox30";
			groupBox30.Size = new System.Drawing.Size(258, 66);
			groupBox30.TabIndex = 4;
			groupBox30.TabStop = false;
			groupBox30.Text = "LOGGING MODE";
			radioButton_log_singleShot.AutoSize = true;
			radioButton_log_singleShot.Location = new System.Drawing.Point(126, 28);
			radioButton_log_singleShot.Name = "radioButton_log_singleShot";
			radioButton_log_singleShot.Size = new System.Drawing.Size(101, 19);
			radioButton_log_singleShot.TabIndex = 1;
			radioButton_log_singleShot.TabStop = true;
			radioButton_log_singleShot.Text = "Single Shot";
			radioButton_log_singleShot.UseVisualStyleBackColor = true;
			radioButton_log_singleShot.CheckedChanged += radioButton_log_singleShot_CheckedChanged;
			radioButton_log_circular.AutoSize = true;
			radioButton_log_circular.Location = new System.Drawing.Point(18, 28);
			radioButton_log_circular.Name = "radioButton_log_circular";
			radioButton_log_circular.Size = new System.Drawing.Size(79, 19);
			radioButton_log_circular.TabIndex = 0;
			radioButton_log_circular.TabStop = true;
			radioButton_log_circular.Text = "Circular";
			radioButton_log_circular.UseVisualStyleBackColor = true;
			radioButton_log_circular.CheckedChanged += radioButton_log_circular_CheckedChanged;
			label197.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label197.ForeColor = System.Drawing.Color.MidnightBlue;
			label197.Location = new System.Drawing.Point(5, 44);
			label197.Name = "label197";
			label197.Size = new System.Drawing.Size(168, 18);
			label197.TabIndex = 6;
			label197.Text = "First Point To Log:";
			label199.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label199.ForeColor = System.Drawing.Color.MidnightBlue;
			label199.Location = new System.Drawing.Point(5, 146);
			label199.Name = "label199";
			label199.Size = new System.Drawing.Size(168, 18);
			label199.TabIndex = 8;
			label199.Text = "Third Point To Log:";
			button_log_getSettings.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			button_log_getSettings.Location = new System.Drawing.Point(80, 301);
			button_log_getSettings.Margin = new System.Windows.Forms.Padding(5);
			button_log_getSettings.Name = "button_log_getSettings";
			button_log_getSettings.Size = new System.Drawing.Size(202, 34);
			button_log_getSettings.TabIndex = 5;
			button_log_getSettings.Text = "GET PRESENT SETTINGS";
			button_log_getSettings.UseVisualStyleBackColor = true;
			button_log_getSettings.Click += button_log_getSettings_Click;
			cb_logging_point1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cb_logging_point1.DropDownWidth = 600;
			cb_logging_point1.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			cb_logging_point1.FormattingEnabled = true;
			cb_logging_point1.Items.AddRange(new object[] {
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
			cb_logging_point1.Location = new System.Drawing.Point(5, 65);
			cb_logging_point1.Name = "cb_logging_point1";
			cb_logging_point1.Size = new System.Drawing.Size(752, 21);
			cb_logging_point1.TabIndex = 0;
			label198.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label198.ForeColor = System.Drawing.Color.MidnightBlue;
			label198.Location = new System.Drawing.Point(5, 95);
			label198.Name = "label198";
			label198.Size = new System.Drawing.Size(168, 18);
			label198.TabIndex = 7;
			label198.Text = "Second Point To Log:";
			cb_logging_point2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cb_logging_point2.DropDownWidth = 600;
			cb_logging_point2.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			cb_logging_point2.FormattingEnabled = true;
			cb_logging_point2.Items.AddRange(new object[] {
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
			cb_logging_point2.Location = new System.Drawing.Point(5, 116);
			cb_logging_point2.Name = "cb_logging_point2";
			cb_logging_point2.Size = new System.Drawing.Size(752, 21);
			cb_logging_point2.TabIndex = 1;
			tab_Prop.AutoScroll = true;
			tab_Prop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
			tab_Prop.Controls.Add(this.colpan_prop_other);
			tab_Prop.Controls.Add(this.colpan_prop_heartbeat);
			tab_Prop.Controls.Add(this.button_prop_getSettings);
			tab_Prop.Controls.Add(this.button_prop_ApplySettings);
			tab_Prop.Controls.Add(this.colpan_prop_throttle);			tab_Prop.Location = new System.Drawing.Point(4, 24);
			tab_Prop.Name = "tab_Prop";
			tab_Prop.Size = new System.Drawing.Size(789, 566);
			tab_Prop.TabIndex = 4;
			tab_Prop.Text = "Propagation Settings";
			colpan_prop_other.BackColor = System.Drawing.Color.Transparent;
			colpan_prop_other.Controls.Add(this.tb_cpPulseCount);
			colpan_prop_other.Controls.Add(this.label109);
			colpan_prop_other.Controls.Add(this.label92);
			colpan_prop_other.Controls.Add(this.label107);
			colpan_prop_other.Controls.Add(this.label88);
			colpan_prop_other.Controls.Add(this.tb_cpMaxNvSntPerSec);
			colpan_prop_other.Dock = System.Windows.Forms.DockStyle.Top;
			colpan_prop_other.ExpandedHeight = 133;
			colpan_prop_other.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			colpan_prop_other.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			colpan_prop_other.HeaderText = "OTHER CONFIGURATION PROPERTIES";
			colpan_prop_other.HeaderTextColor = System.Drawing.Color.White;
			colpan_prop_other.Location = new System.Drawing.Point(0, 365);
			colpan_prop_other.Name = "colpan_prop_other";
			colpan_prop_other.Size = new System.Drawing.Size(789, 117);
			colpan_prop_other.TabIndex = 2;
			tb_cpPulseCount.BackColor = System.Drawing.Color.White;
			tb_cpPulseCount.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			tb_cpPulseCount.Location = new System.Drawing.Point(171, 44);
			tb_cpPulseCount.MaxLength = 9;
			tb_cpPulseCount.Name = "tb_cpPulseCount";
			tb_cpPulseCount.Size = new System.Drawing.Size(116, 21);
			tb_cpPulseCount.TabIndex = 0;
			tb_cpPulseCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			tb_cpPulseCount.WordWrap = false;
			tb_cpPulseCount.TextChanged += PropTb_TextChanged;
			tb_cpPulseCount.Enter += tb_Enter;
			label109.AutoSize = true;
			label109.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label109.ForeColor = System.Drawing.Color.MidnightBlue;
			label109.Location = new System.Drawing.Point(293, 83);
			label109.Name = "label109";
			label109.Size = new System.Drawing.Size(189, 15);
			label109.TabIndex = 31;
			label109.Text = "max propagations/second";
			label92.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label92.ForeColor = System.Drawing.Color.MidnightBlue;
			label92.Location = new System.Drawing.Point(5, 83);
			label92.Name = "label92";
			label92.Size = new System.Drawing.Size(160, 18);
			label92.TabIndex = 10;
			label92.Text = "cpMaxNvSntPerSec:";
			label92.TextAlign = System.Drawing.ContentAlignment.TopRight;
			label107.AutoSize = true;
			label107.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label107.ForeColor = System.Drawing.Color.MidnightBlue;
			label107.Location = new System.Drawing.Point(293, 47);
			label107.Name = "label107";
			label107.Size = new System.Drawing.Size(145, 15);
			label107.TabIndex = 32;
			label107.Text = "counts/propagation";
			label88.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label88.ForeColor = System.Drawing.Color.MidnightBlue;
			label88.Location = new System.Drawing.Point(5, 47);
			label88.Name = "label88";
			label88.Size = new System.Drawing.Size(160, 18);
			label88.TabIndex = 24;
			label88.Text = "cpPulseCount:";
			label88.TextAlign = System.Drawing.ContentAlignment.TopRight;
			tb_cpMaxNvSntPerSec.BackColor = System.Drawing.Color.White;
			tb_cpMaxNvSntPerSec.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			tb_cpMaxNvSntPerSec.Location = new System.Drawing.Point(171, 80);
			tb_cpMaxNvSntPerSec.MaxLength = 5;
			tb_cpMaxNvSntPerSec.Name = "tb_cpMaxNvSntPerSec";
			tb_cpMaxNvSntPerSec.Size = new System.Drawing.Size(116, 21);
			tb_cpMaxNvSntPerSec.TabIndex = 1;
			tb_cpMaxNvSntPerSec.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			tb_cpMaxNvSntPerSec.WordWrap = false;
			tb_cpMaxNvSntPerSec.TextChanged += PropTb_TextChanged;
			tb_cpMaxNvSntPerSec.Enter += tb_Enter;
			colpan_prop_heartbeat.BackColor = System.Drawing.Color.Transparent;
			colpan_prop_heartbeat.Controls.Add(this.label106);
			colpan_prop_heartbeat.Controls.Add(this.tb_cpAlert);
			colpan_prop_heartbeat.Controls.Add(this.label86);
			colpan_prop_heartbeat.Controls.Add(this.label104);
			colpan_prop_heartbeat.Controls.Add(this.label78);
			colpan_prop_heartbeat.Controls.Add(this.tb_cpEnrgyResetCnt);
			colpan_prop_heartbeat.Controls.Add(this.label105);
			colpan_prop_heartbeat.Controls.Add(this.tb_cpStartupCount);
			colpan_prop_heartbeat.Controls.Add(this.label85);
			colpan_prop_heartbeat.Dock = System.Windows.Forms.DockStyle.Top;
			colpan_prop_heartbeat.ExpandedHeight = 162;
			colpan_prop_heartbeat.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			colpan_prop_heartbeat.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			colpan_prop_heartbeat.HeaderText = "HEARTBEAT CONFIGURATION PROPERTIES";
			colpan_prop_heartbeat.HeaderTextColor = System.Drawing.Color.White;
			colpan_prop_heartbeat.Location = new System.Drawing.Point(0, 203);
			colpan_prop_heartbeat.Name = "colpan_prop_heartbeat";
			colpan_prop_heartbeat.Size = new System.Drawing.Size(789, 162);
			colpan_prop_heartbeat.TabIndex = 1;
			label106.AutoSize = true;
			label106.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label106.ForeColor = System.Drawing.Color.MidnightBlue;
			label106.Location = new System.Drawing.Point(293, 122);
			label106.Name = "label106";
			label106.Size = new System.Drawing.Size(65, 15);
			label106.TabIndex = 30;
			label106.Text = "seconds";
			tb_cpAlert.BackColor = System.Drawing.Color.White;
			tb_cpAlert.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			tb_cpAlert.Location = new System.Drawing.Point(171, 48);
			tb_cpAlert.MaxLength = 6;
			tb_cpAlert.Name = "tb_cpAlert";
			tb_cpAlert.Size = new System.Drawing.Size(116, 21);
			tb_cpAlert.TabIndex = 0;
			tb_cpAlert.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			tb_cpAlert.WordWrap = false;
			tb_cpAlert.TextChanged += PropTb_TextChanged;
			tb_cpAlert.Enter += tb_Enter;
			label86.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label86.ForeColor = System.Drawing.Color.MidnightBlue;
			label86.Location = new System.Drawing.Point(5, 122);
			label86.Name = "label86";
			label86.Size = new System.Drawing.Size(160, 18);
			label86.TabIndex = 12;
			label86.Text = "cpEnrgyResetCnt:";
			label86.TextAlign = System.Drawing.ContentAlignment.TopRight;
			label104.AutoSize = true;
			label104.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label104.ForeColor = System.Drawing.Color.MidnightBlue;
			label104.Location = new System.Drawing.Point(293, 51);
			label104.Name = "label104";
			label104.Size = new System.Drawing.Size(65, 15);
			label104.TabIndex = 32;
			label104.Text = "seconds";
			label78.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label78.ForeColor = System.Drawing.Color.MidnightBlue;
			label78.Location = new System.Drawing.Point(5, 51);
			label78.Name = "label78";
			label78.Size = new System.Drawing.Size(160, 18);
			label78.TabIndex = 24;
			label78.Text = "cpAlert:";
			label78.TextAlign = System.Drawing.ContentAlignment.TopRight;
			tb_cpEnrgyResetCnt.BackColor = System.Drawing.Color.White;
			tb_cpEnrgyResetCnt.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			tb_cpEnrgyResetCnt.Location = new System.Drawing.Point(171, 119);
			tb_cpEnrgyResetCnt.MaxLength = 6;
			tb_cpEnrgyResetCnt.Name = "tb_cpEnrgyResetCnt";
			tb_cpEnrgyResetCnt.Size = new System.Drawing.Size(116, 21);
			tb_cpEnrgyResetCnt.TabIndex = 2;
			tb_cpEnrgyResetCnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			tb_cpEnrgyResetCnt.WordWrap = false;
			tb_cpEnrgyResetCnt.TextChanged += PropTb_TextChanged;
			tb_cpEnrgyResetCnt.Enter += tb_Enter;
			label105.AutoSize = true;
			label105.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label105.ForeColor = System.Drawing.Color.MidnightBlue;
			label105.Location = new System.Drawing.Point(293, 86);
			label105.Name = "label105";
			label105.Size = new System.Drawing.Size(65, 15);
			label105.TabIndex = 31;
			label105.Text = "seconds";
			tb_cpStartupCount.BackColor = System.Drawing.Color.White;
			tb_cpStartupCount.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			tb_cpStartupCount.Location = new System.Drawing.Point(171, 83);
			tb_cpStartupCount.MaxLength = 6;
			tb_cpStartupCount.Name = "tb_cpStartupCount";
			tb_cpStartupCount.Size = new System.Drawing.Size(116, 21);
			tb_cpStartupCount.TabIndex = 1;
			tb_cpStartupCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			tb_cpStartupCount.WordWrap = false;
			tb_cpStartupCount.TextChanged += PropTb_TextChanged;
			tb_cpStartupCount.Enter += tb_Enter;
			label85.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label85.ForeColor = System.Drawing.Color.MidnightBlue;
			label85.Location = new System.Drawing.Point(5, 86);
			label85.Name = "label85";
			label85.Size = new System.Drawing.Size(160, 18);
			label85.TabIndex = 10;
			label85.Text = "cpStartupCount:";
			label85.TextAlign = System.Drawing.ContentAlignment.TopRight;
			button_prop_getSettings.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			button_prop_getSettings.Location = new System.Drawing.Point(85, 497);
			button_prop_getSettings.Margin = new System.Windows.Forms.Padding(5);
			button_prop_getSettings.Name = "button_prop_getSettings";
			button_prop_getSettings.Size = new System.Drawing.Size(202, 34);
			button_prop_getSettings.TabIndex = 3;
			button_prop_getSettings.Text = "GET PRESENT SETTINGS";
			button_prop_getSettings.UseVisualStyleBackColor = true;
			button_prop_getSettings.Click += button_prop_getSettings_Click;
			button_prop_ApplySettings.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			button_prop_ApplySettings.Location = new System.Drawing.Point(319, 497);
			button_prop_ApplySettings.Margin = new System.Windows.Forms.Padding(5);
			button_prop_ApplySettings.Name = "button_prop_ApplySettings";
			button_prop_ApplySettings.Size = new System.Drawing.Size(151, 34);
			button_prop_ApplySettings.TabIndex = 4;
			button_prop_ApplySettings.Text = "APPLY SETTINGS";
			button_prop_ApplySettings.UseVisualStyleBackColor = true;
			button_prop_ApplySettings.Click += button_prop_ApplySettings_Click;
			colpan_prop_throttle.BackColor = System.Drawing.Color.Transparent;
			colpan_prop_throttle.Controls.Add(this.label87);
			colpan_prop_throttle.Controls.Add(this.label79);
			colpan_prop_throttle.Controls.Add(this.tb_cpAllEnergy);
			colpan_prop_throttle.Controls.Add(this.tb_cpAllCurrent);
			colpan_prop_throttle.Controls.Add(this.label101);
			colpan_prop_throttle.Controls.Add(this.label100);
			colpan_prop_throttle.Controls.Add(this.label103);
			colpan_prop_throttle.Controls.Add(this.label98);
			colpan_prop_throttle.Controls.Add(this.label97);
			colpan_prop_throttle.Controls.Add(this.tb_cpAllPower);
			colpan_prop_throttle.Controls.Add(this.label99);
			colpan_prop_throttle.Controls.Add(this.label82);
			colpan_prop_throttle.Controls.Add(this.label83);
			colpan_prop_throttle.Controls.Add(this.tb_cpAllVoltage);
			colpan_prop_throttle.Controls.Add(this.tb_cpFrequency);
			colpan_prop_throttle.Controls.Add(this.label81);
			colpan_prop_throttle.Controls.Add(this.tb_cpAllPowerFactor);
			colpan_prop_throttle.Controls.Add(this.label77);
			colpan_prop_throttle.Controls.Add(this.label76);
			colpan_prop_throttle.Controls.Add(this.cb_cpLoggedData);
			colpan_prop_throttle.Controls.Add(this.label80);
			colpan_prop_throttle.Dock = System.Windows.Forms.DockStyle.Top;
			colpan_prop_throttle.ExpandedHeight = 203;
			colpan_prop_throttle.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			colpan_prop_throttle.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			colpan_prop_throttle.HeaderText = "THROTTLE CONFIGURATION PROPERTIES";
			colpan_prop_throttle.HeaderTextColor = System.Drawing.Color.White;
			colpan_prop_throttle.Location = new System.Drawing.Point(0, 0);
			colpan_prop_throttle.Name = "colpan_prop_throttle";
			colpan_prop_throttle.Size = new System.Drawing.Size(789, 203);
			colpan_prop_throttle.TabIndex = 0;
			label87.AutoSize = true;
			label87.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label87.ForeColor = System.Drawing.Color.MidnightBlue;
			label87.Location = new System.Drawing.Point(293, 158);
			label87.Name = "label87";
			label87.Size = new System.Drawing.Size(65, 15);
			label87.TabIndex = 26;
			label87.Text = "seconds";
			label79.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label79.ForeColor = System.Drawing.Color.MidnightBlue;
			label79.Location = new System.Drawing.Point(5, 158);
			label79.Name = "label79";
			label79.Size = new System.Drawing.Size(160, 18);
			label79.TabIndex = 16;
			label79.Text = "cpAllCurrent:";
			label79.TextAlign = System.Drawing.ContentAlignment.TopRight;
			tb_cpAllEnergy.BackColor = System.Drawing.Color.White;
			tb_cpAllEnergy.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			tb_cpAllEnergy.Location = new System.Drawing.Point(171, 51);
			tb_cpAllEnergy.MaxLength = 9;
			tb_cpAllEnergy.Name = "tb_cpAllEnergy";
			tb_cpAllEnergy.Size = new System.Drawing.Size(116, 21);
			tb_cpAllEnergy.TabIndex = 0;
			tb_cpAllEnergy.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			tb_cpAllEnergy.WordWrap = false;
			tb_cpAllEnergy.TextChanged += PropTb_TextChanged;
			tb_cpAllEnergy.Enter += tb_Enter;
			tb_cpAllCurrent.BackColor = System.Drawing.Color.White;
			tb_cpAllCurrent.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			tb_cpAllCurrent.Location = new System.Drawing.Point(171, 155);
			tb_cpAllCurrent.MaxLength = 9;
			tb_cpAllCurrent.Name = "tb_cpAllCurrent";
			tb_cpAllCurrent.Size = new System.Drawing.Size(116, 21);
			tb_cpAllCurrent.TabIndex = 3;
			tb_cpAllCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			tb_cpAllCurrent.WordWrap = false;
			tb_cpAllCurrent.TextChanged += PropTb_TextChanged;
			tb_cpAllCurrent.Enter += tb_Enter;
			label101.AutoSize = true;
			label101.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label101.ForeColor = System.Drawing.Color.MidnightBlue;
			label101.Location = new System.Drawing.Point(683, 88);
			label101.Name = "label101";
			label101.Size = new System.Drawing.Size(65, 15);
			label101.TabIndex = 31;
			label101.Text = "seconds";
			label100.AutoSize = true;
			label100.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label100.ForeColor = System.Drawing.Color.MidnightBlue;
			label100.Location = new System.Drawing.Point(683, 54);
			label100.Name = "label100";
			label100.Size = new System.Drawing.Size(65, 15);
			label100.TabIndex = 32;
			label100.Text = "seconds";
			label103.AutoSize = true;
			label103.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label103.ForeColor = System.Drawing.Color.MidnightBlue;
			label103.Location = new System.Drawing.Point(683, 124);
			label103.Name = "label103";
			label103.Size = new System.Drawing.Size(65, 15);
			label103.TabIndex = 30;
			label103.Text = "seconds";
			label98.AutoSize = true;
			label98.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label98.ForeColor = System.Drawing.Color.MidnightBlue;
			label98.Location = new System.Drawing.Point(293, 88);
			label98.Name = "label98";
			label98.Size = new System.Drawing.Size(65, 15);
			label98.TabIndex = 28;
			label98.Text = "seconds";
			label97.AutoSize = true;
			label97.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label97.ForeColor = System.Drawing.Color.MidnightBlue;
			label97.Location = new System.Drawing.Point(293, 124);
			label97.Name = "label97";
			label97.Size = new System.Drawing.Size(65, 15);
			label97.TabIndex = 27;
			label97.Text = "seconds";
			tb_cpAllPower.BackColor = System.Drawing.Color.White;
			tb_cpAllPower.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			tb_cpAllPower.Location = new System.Drawing.Point(171, 85);
			tb_cpAllPower.MaxLength = 9;
			tb_cpAllPower.Name = "tb_cpAllPower";
			tb_cpAllPower.Size = new System.Drawing.Size(116, 21);
			tb_cpAllPower.TabIndex = 1;
			tb_cpAllPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			tb_cpAllPower.WordWrap = false;
			tb_cpAllPower.TextChanged += PropTb_TextChanged;
			tb_cpAllPower.Enter += tb_Enter;
			label99.AutoSize = true;
			label99.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label99.ForeColor = System.Drawing.Color.MidnightBlue;
			label99.Location = new System.Drawing.Point(293, 55);
			label99.Name = "label99";
			label99.Size = new System.Drawing.Size(65, 15);
			label99.TabIndex = 29;
			label99.Text = "seconds";
			label82.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label82.ForeColor = System.Drawing.Color.MidnightBlue;
			label82.Location = new System.Drawing.Point(405, 124);
			label82.Name = "label82";
			label82.Size = new System.Drawing.Size(150, 18);
			label82.TabIndex = 22;
			label82.Text = "cpLoggedData:";
			label82.TextAlign = System.Drawing.ContentAlignment.TopRight;
			label83.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label83.ForeColor = System.Drawing.Color.MidnightBlue;
			label83.Location = new System.Drawing.Point(5, 55);
			label83.Name = "label83";
			label83.Size = new System.Drawing.Size(160, 18);
			label83.TabIndex = 24;
			label83.Text = "cpAllEnergy:";
			label83.TextAlign = System.Drawing.ContentAlignment.TopRight;
			tb_cpAllVoltage.BackColor = System.Drawing.Color.White;
			tb_cpAllVoltage.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			tb_cpAllVoltage.Location = new System.Drawing.Point(171, 121);
			tb_cpAllVoltage.MaxLength = 9;
			tb_cpAllVoltage.Name = "tb_cpAllVoltage";
			tb_cpAllVoltage.Size = new System.Drawing.Size(116, 21);
			tb_cpAllVoltage.TabIndex = 2;
			tb_cpAllVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			tb_cpAllVoltage.WordWrap = false;
			tb_cpAllVoltage.TextChanged += PropTb_TextChanged;
			tb_cpAllVoltage.Enter += tb_Enter;
			tb_cpFrequency.BackColor = System.Drawing.Color.White;
			tb_cpFrequency.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			tb_cpFrequency.Location = new System.Drawing.Point(561, 85);
			tb_cpFrequency.MaxLength = 9;
			tb_cpFrequency.Name = "tb_cpFrequency";
			tb_cpFrequency.Size = new System.Drawing.Size(116, 21);
			tb_cpFrequency.TabIndex = 5;
			tb_cpFrequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			tb_cpFrequency.WordWrap = false;
			tb_cpFrequency.TextChanged += PropTb_TextChanged;
			tb_cpFrequency.Enter += tb_Enter;
			label81.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label81.ForeColor = System.Drawing.Color.MidnightBlue;
			label81.Location = new System.Drawing.Point(405, 88);
			label81.Name = "label81";
			label81.Size = new System.Drawing.Size(150, 18);
			label81.TabIndex = 20;
			label81.Text = "cpFrequency:";
			label81.TextAlign = System.Drawing.ContentAlignment.TopRight;
			tb_cpAllPowerFactor.BackColor = System.Drawing.Color.White;
			tb_cpAllPowerFactor.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			tb_cpAllPowerFactor.Location = new System.Drawing.Point(561, 51);
			tb_cpAllPowerFactor.MaxLength = 9;
			tb_cpAllPowerFactor.Name = "tb_cpAllPowerFactor";
			tb_cpAllPowerFactor.Size = new System.Drawing.Size(116, 21);
			tb_cpAllPowerFactor.TabIndex = 4;
			tb_cpAllPowerFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			tb_cpAllPowerFactor.WordWrap = false;
			tb_cpAllPowerFactor.TextChanged += PropTb_TextChanged;
			tb_cpAllPowerFactor.Enter += tb_Enter;
			label77.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label77.ForeColor = System.Drawing.Color.MidnightBlue;
			label77.Location = new System.Drawing.Point(5, 125);
			label77.Name = "label77";
			label77.Size = new System.Drawing.Size(160, 18);
			label77.TabIndex = 12;
			label77.Text = "cpAllVoltage:";
			label77.TextAlign = System.Drawing.ContentAlignment.TopRight;
			label76.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label76.ForeColor = System.Drawing.Color.MidnightBlue;
			label76.Location = new System.Drawing.Point(5, 88);
			label76.Name = "label76";
			label76.Size = new System.Drawing.Size(160, 18);
			label76.TabIndex = 10;
			label76.Text = "cpAllPower:";
			label76.TextAlign = System.Drawing.ContentAlignment.TopRight;
			cb_cpLoggedData.BackColor = System.Drawing.Color.White;
			cb_cpLoggedData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cb_cpLoggedData.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			cb_cpLoggedData.FormattingEnabled = true;
			cb_cpLoggedData.Items.AddRange(new object[] {
			"0.1",
			"0.2",
			"0.3"});
			cb_cpLoggedData.Location = new System.Drawing.Point(561, 121);
			cb_cpLoggedData.Name = "cb_cpLoggedData";
			cb_cpLoggedData.Size = new System.Drawing.Size(116, 21);
			cb_cpLoggedData.TabIndex = 6;
			label80.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label80.ForeColor = System.Drawing.Color.MidnightBlue;
			label80.Location = new System.Drawing.Point(405, 55);
			label80.Name = "label80";
			label80.RightToLeft = System.Windows.Forms.RightToLeft.No;
			label80.Size = new System.Drawing.Size(150, 18);
			label80.TabIndex = 18;
			label80.Text = "cpAllPowerFactor:";
			label80.TextAlign = System.Drawing.ContentAlignment.TopRight;
			tab_Setup.AutoScroll = true;
			tab_Setup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
			tab_Setup.Controls.Add(this.button_Config_getSettings);
			tab_Setup.Controls.Add(this.button_Config_ApplySettings);
			tab_Setup.Controls.Add(this.colpan_setup_othersettings);
			tab_Setup.Controls.Add(this.colpan_setup_installationDetails);			tab_Setup.Location = new System.Drawing.Point(4, 24);
			tab_Setup.Name = "tab_Setup";
			tab_Setup.Padding = new System.Windows.Forms.Padding(3);
			tab_Setup.Size = new System.Drawing.Size(789, 566);
			tab_Setup.TabIndex = 3;
			tab_Setup.Text = "Meter Setup";
			button_Config_getSettings.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			button_Config_getSettings.Location = new System.Drawing.Point(85, 497);
			button_Config_getSettings.Margin = new System.Windows.Forms.Padding(5);
			button_Config_getSettings.Name = "button_Config_getSettings";
			button_Config_getSettings.Size = new System.Drawing.Size(202, 34);
			button_Config_getSettings.TabIndex = 2;
			button_Config_getSettings.Text = "GET PRESENT SETTINGS";
			button_Config_getSettings.UseVisualStyleBackColor = true;
			button_Config_getSettings.Click += button_Config_getSettings_Click;
			button_Config_ApplySettings.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			button_Config_ApplySettings.Location = new System.Drawing.Point(319, 497);
			button_Config_ApplySettings.Margin = new System.Windows.Forms.Padding(5);
			button_Config_ApplySettings.Name = "button_Config_ApplySettings";
			button_Config_ApplySettings.Size = new System.Drawing.Size(151, 34);
			button_Config_ApplySettings.TabIndex = 3;
			button_Config_ApplySettings.Text = "APPLY SETTINGS";
			button_Config_ApplySettings.UseVisualStyleBackColor = true;
			button_Config_ApplySettings.Click += button_Config_ApplyChanges_Click;
			colpan_setup_othersettings.BackColor = System.Drawing.Color.Transparent;
			colpan_setup_othersettings.Controls.Add(this.tb_PhaseLossVoltage);
			colpan_setup_othersettings.Controls.Add(this.label_Setup_PhaseLossVoltage);
			colpan_setup_othersettings.Controls.Add(this.tb_PhaseLossImbalance);
			colpan_setup_othersettings.Controls.Add(this.label_Setup_PhaseLossImbalance);
			colpan_setup_othersettings.Controls.Add(this.label_Setup_DemandSubIntervalLength);
			colpan_setup_othersettings.Controls.Add(this.label_setup_displayUnits);
			colpan_setup_othersettings.Controls.Add(this.cb_displayUnits);
			colpan_setup_othersettings.Controls.Add(this.label_Setup_NumDemandSubintervals);
			colpan_setup_othersettings.Controls.Add(this.tb_DemandSubinterval_Length);
			colpan_setup_othersettings.Controls.Add(this.cb_DemandSubinteral_Count);
			colpan_setup_othersettings.Dock = System.Windows.Forms.DockStyle.Top;
			colpan_setup_othersettings.ExpandedHeight = 140;
			colpan_setup_othersettings.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			colpan_setup_othersettings.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			colpan_setup_othersettings.HeaderText = "OTHER SETTINGS";
			colpan_setup_othersettings.HeaderTextColor = System.Drawing.Color.White;
			colpan_setup_othersettings.Location = new System.Drawing.Point(3, 309);
			colpan_setup_othersettings.Name = "colpan_setup_othersettings";
			colpan_setup_othersettings.Size = new System.Drawing.Size(783, 140);
			colpan_setup_othersettings.TabIndex = 1;
			tb_PhaseLossVoltage.BackColor = System.Drawing.Color.White;
			tb_PhaseLossVoltage.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			tb_PhaseLossVoltage.Location = new System.Drawing.Point(323, 47);
			tb_PhaseLossVoltage.MaxLength = 2;
			tb_PhaseLossVoltage.Name = "tb_PhaseLossVoltage";
			tb_PhaseLossVoltage.Size = new System.Drawing.Size(79, 21);
			tb_PhaseLossVoltage.TabIndex = 0;
			tb_PhaseLossVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			tb_PhaseLossVoltage.WordWrap = false;
			tb_PhaseLossVoltage.TextChanged += tb_PhaseLossVoltage_TextChanged;
			tb_PhaseLossVoltage.Enter += tb_Enter;
			label_Setup_PhaseLossVoltage.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label_Setup_PhaseLossVoltage.ForeColor = System.Drawing.Color.MidnightBlue;
			label_Setup_PhaseLossVoltage.Location = new System.Drawing.Point(22, 50);
			label_Setup_PhaseLossVoltage.Name = "label_Setup_PhaseLossVoltage";
			label_Setup_PhaseLossVoltage.Size = new System.Drawing.Size(295, 18);
			label_Setup_PhaseLossVoltage.TabIndex = 0;
			label_Setup_PhaseLossVoltage.Text = "Phase Loss Voltage Threshold (%) :";
			label_Setup_PhaseLossVoltage.TextAlign = System.Drawing.ContentAlignment.TopRight;
			tb_PhaseLossImbalance.BackColor = System.Drawing.Color.White;
			tb_PhaseLossImbalance.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			tb_PhaseLossImbalance.Location = new System.Drawing.Point(323, 81);
			tb_PhaseLossImbalance.MaxLength = 2;
			tb_PhaseLossImbalance.Name = "tb_PhaseLossImbalance";
			tb_PhaseLossImbalance.Size = new System.Drawing.Size(79, 21);
			tb_PhaseLossImbalance.TabIndex = 1;
			tb_PhaseLossImbalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			tb_PhaseLossImbalance.WordWrap = false;
			tb_PhaseLossImbalance.TextChanged += tb_PhaseLossImbalance_TextChanged;
			tb_PhaseLossImbalance.Enter += tb_Enter;
			label_Setup_PhaseLossImbalance.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label_Setup_PhaseLossImbalance.ForeColor = System.Drawing.Color.MidnightBlue;
			label_Setup_PhaseLossImbalance.Location = new System.Drawing.Point(22, 85);
			label_Setup_PhaseLossImbalance.Name = "label_Setup_PhaseLossImbalance";
			label_Setup_PhaseLossImbalance.Size = new System.Drawing.Size(295, 14);
			label_Setup_PhaseLossImbalance.TabIndex = 2;
			label_Setup_PhaseLossImbalance.Text = "Phase Loss Imbalance Threshold (%) :";
			label_Setup_PhaseLossImbalance.TextAlign = System.Drawing.ContentAlignment.TopRight;
			label_Setup_DemandSubIntervalLength.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label_Setup_DemandSubIntervalLength.ForeColor = System.Drawing.Color.MidnightBlue;
			label_Setup_DemandSubIntervalLength.Location = new System.Drawing.Point(5, 118);
			label_Setup_DemandSubIntervalLength.Name = "label_Setup_DemandSubIntervalLength";
			label_Setup_DemandSubIntervalLength.Size = new System.Drawing.Size(312, 18);
			label_Setup_DemandSubIntervalLength.TabIndex = 6;
			label_Setup_DemandSubIntervalLength.Text = "Demand SubInterval Length (seconds) :";
			label_Setup_DemandSubIntervalLength.TextAlign = System.Drawing.ContentAlignment.TopRight;
			label_setup_displayUnits.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label_setup_displayUnits.ForeColor = System.Drawing.Color.MidnightBlue;
			label_setup_displayUnits.Location = new System.Drawing.Point(431, 85);
			label_setup_displayUnits.Name = "label_setup_displayUnits";
			label_setup_displayUnits.Size = new System.Drawing.Size(247, 18);
			label_setup_displayUnits.TabIndex = 8;
			label_setup_displayUnits.Text = "Display Units (Device Screen) :";
			label_setup_displayUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
			cb_displayUnits.BackColor = System.Drawing.Color.White;
			cb_displayUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cb_displayUnits.FormattingEnabled = true;
			cb_displayUnits.Items.AddRange(new object[] {
			"IEC",
			"IEEE"});
			cb_displayUnits.Location = new System.Drawing.Point(684, 82);
			cb_displayUnits.Name = "cb_displayUnits";
			cb_displayUnits.Size = new System.Drawing.Size(79, 22);
			cb_displayUnits.TabIndex = 2;
			cb_displayUnits.SelectionChangeCommitted += cb_displayUnits_SelectionChangeCommitted;
			label_Setup_NumDemandSubintervals.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label_Setup_NumDemandSubintervals.ForeColor = System.Drawing.Color.MidnightBlue;
			label_Setup_NumDemandSubintervals.Location = new System.Drawing.Point(408, 50);
			label_Setup_NumDemandSubintervals.Name = "label_Setup_NumDemandSubintervals";
			label_Setup_NumDemandSubintervals.Size = new System.Drawing.Size(270, 14);
			label_Setup_NumDemandSubintervals.TabIndex = 4;
			label_Setup_NumDemandSubintervals.Text = "Number of Demand SubIntervals:";
			label_Setup_NumDemandSubintervals.TextAlign = System.Drawing.ContentAlignment.TopRight;
			tb_DemandSubinterval_Length.BackColor = System.Drawing.Color.White;
			tb_DemandSubinterval_Length.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			tb_DemandSubinterval_Length.Location = new System.Drawing.Point(323, 114);
			tb_DemandSubinterval_Length.MaxLength = 5;
			tb_DemandSubinterval_Length.Name = "tb_DemandSubinterval_Length";
			tb_DemandSubinterval_Length.Size = new System.Drawing.Size(79, 21);
			tb_DemandSubinterval_Length.TabIndex = 4;
			tb_DemandSubinterval_Length.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			tb_DemandSubinterval_Length.WordWrap = false;
			tb_DemandSubinterval_Length.TextChanged += tb_DemandSubinterval_Length_TextChanged;
			tb_DemandSubinterval_Length.Enter += tb_Enter;
			cb_DemandSubinteral_Count.BackColor = System.Drawing.Color.White;
			cb_DemandSubinteral_Count.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cb_DemandSubinteral_Count.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			cb_DemandSubinteral_Count.FormattingEnabled = true;
			cb_DemandSubinteral_Count.Items.AddRange(new object[] {
			"1",
			"2",
			"3",
			"4",
			"5",
			"6"});
			cb_DemandSubinteral_Count.Location = new System.Drawing.Point(684, 46);
			cb_DemandSubinteral_Count.Name = "cb_DemandSubinteral_Count";
			cb_DemandSubinteral_Count.Size = new System.Drawing.Size(79, 21);
			cb_DemandSubinteral_Count.TabIndex = 3;
			cb_DemandSubinteral_Count.SelectionChangeCommitted += cb_DemandSubinteral_Count_SelectionChangeCommitted;
			colpan_setup_installationDetails.BackColor = System.Drawing.Color.Transparent;
			colpan_setup_installationDetails.Controls.Add(this.cb_SystemType);
			colpan_setup_installationDetails.Controls.Add(this.label_Setup_SystemType);
			colpan_setup_installationDetails.Controls.Add(this.label_Setup_SystemVoltage);
			colpan_setup_installationDetails.Controls.Add(this.PictureBox_SystemType);
			colpan_setup_installationDetails.Controls.Add(this.label_Setup_PTRatio);
			colpan_setup_installationDetails.Controls.Add(this.label_Setup_CTSecondary);
			colpan_setup_installationDetails.Controls.Add(this.tb_CTPrimaryAmps);
			colpan_setup_installationDetails.Controls.Add(this.tb_PTRatio);
			colpan_setup_installationDetails.Controls.Add(this.label_Setup_CTPrimary);
			colpan_setup_installationDetails.Controls.Add(this.tb_SystemVoltage);
			colpan_setup_installationDetails.Controls.Add(this.cb_CTSecondary);
			colpan_setup_installationDetails.Dock = System.Windows.Forms.DockStyle.Top;
			colpan_setup_installationDetails.ExpandedHeight = 306;
			colpan_setup_installationDetails.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			colpan_setup_installationDetails.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			colpan_setup_installationDetails.HeaderText = "INSTALLATION DETAILS";
			colpan_setup_installationDetails.HeaderTextColor = System.Drawing.Color.White;
			colpan_setup_installationDetails.Location = new System.Drawing.Point(3, 3);
			colpan_setup_installationDetails.Name = "colpan_setup_installationDetails";
			colpan_setup_installationDetails.Size = new System.Drawing.Size(783, 306);
			colpan_setup_installationDetails.TabIndex = 0;
			cb_SystemType.BackColor = System.Drawing.Color.White;
			cb_SystemType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cb_SystemType.DropDownWidth = 522;
			cb_SystemType.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			cb_SystemType.FormattingEnabled = true;
		}
    }
}
