using System;
using System.Windows.Forms;
using System.Drawing;

using Echelon.LNS.Plugin;
using OVT.CustomControls;

namespace PELRARO.E50LON {

    internal partial class E50PluginForm: PluginFormBase
        {

        private void InitializeStatusEnergyDemandPanels()
            {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(E50PluginForm));
            //
            // cb_SystemType
            //
            this.cb_SystemType.Items.AddRange(new object[]
                {
                "1-Phase Line-to-Neutral 2-Wire System, 1 CT (System Type 10)",
                "1-Phase Line-to-Line 2 Wire System, 1 CT (System Type 11)",
                "1-Phase Direct Voltage Connection, 2 CT (System Type 12)",
                "3-Phase 3-Wire, 3 CT, no PT (System Type 31)",
                "3-Phase 4-Wire Wye Direct Voltage Input Connection, 3 CT (System Type 40)",
                "3-Phase 4-Wire Wye Connection, 3 CT, 3 PT (System Type 40)"
                });

            this.cb_SystemType.Location = new System.Drawing.Point(14, 60);
            this.cb_SystemType.Name = "cb_SystemType";
            this.cb_SystemType.Size = new System.Drawing.Size(754, 21);
            this.cb_SystemType.TabIndex = 0;
            this.cb_SystemType.SelectionChangeCommitted += new System.EventHandler(this.cb_SystemType_SelectionChangeCommitted);
            this.label_Setup_SystemType.AutoSize = true;
            this.label_Setup_SystemType.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Setup_SystemType.ForeColor = Color.MidnightBlue;
            this.label_Setup_SystemType.Location = new System.Drawing.Point(11, 41);
            this.label_Setup_SystemType.Name = "label_Setup_SystemType";
            this.label_Setup_SystemType.Size = new System.Drawing.Size(98, 15);
            this.label_Setup_SystemType.TabIndex = 0;
            this.label_Setup_SystemType.Text = "System Type:";

            //
            // label_Setup_SystemVoltage
            //
            this.label_Setup_SystemVoltage.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Setup_SystemVoltage.ForeColor = Color.MidnightBlue;
            this.label_Setup_SystemVoltage.Location = new System.Drawing.Point(37, 208);
            this.label_Setup_SystemVoltage.Name = "label_Setup_SystemVoltage";
            this.label_Setup_SystemVoltage.Size = new System.Drawing.Size(133, 18);
            this.label_Setup_SystemVoltage.TabIndex = 8;
            this.label_Setup_SystemVoltage.Text = "System Voltage:";
            this.label_Setup_SystemVoltage.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // PictureBox_SystemType
            //
            this.PictureBox_SystemType.BackColor = Color.FromArgb(216, 228, 248);
            this.PictureBox_SystemType.BackgroundImageLayout = ImageLayout.Stretch;
            this.PictureBox_SystemType.BorderStyle = BorderStyle.Fixed3D;
            this.PictureBox_SystemType.InitialImage = ((System.Drawing.Image)(resources.GetObject("PictureBox_SystemType.InitialImage")));
            this.PictureBox_SystemType.Location = new System.Drawing.Point(541, 95);
            this.PictureBox_SystemType.Name = "PictureBox_SystemType";
            this.PictureBox_SystemType.Size = new System.Drawing.Size(227, 194);
            this.PictureBox_SystemType.TabIndex = 8;
            this.PictureBox_SystemType.TabStop = false;
            //
            // label_Setup_PTRatio
            //
            this.label_Setup_PTRatio.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Setup_PTRatio.ForeColor = Color.MidnightBlue;
            this.label_Setup_PTRatio.Location = new System.Drawing.Point(90, 171);
            this.label_Setup_PTRatio.Name = "label_Setup_PTRatio";
            this.label_Setup_PTRatio.Size = new System.Drawing.Size(80, 18);
            this.label_Setup_PTRatio.TabIndex = 6;
            this.label_Setup_PTRatio.Text = "PT Ratio:";
            this.label_Setup_PTRatio.TextAlign = System.Drawing.ContentAlignment.TopRight;

            //
            // label_Setup_CTSecondary
            //
            this.label_Setup_CTSecondary.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Setup_CTSecondary.ForeColor = Color.MidnightBlue;
            this.label_Setup_CTSecondary.Location = new System.Drawing.Point(48, 135);
            this.label_Setup_CTSecondary.Name = "label_Setup_CTSecondary";
            this.label_Setup_CTSecondary.Size = new System.Drawing.Size(122, 18);
            this.label_Setup_CTSecondary.TabIndex = 4;
            this.label_Setup_CTSecondary.Text = "CT Secondary:";
            this.label_Setup_CTSecondary.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // tb_CTPrimaryAmps
            //
            this.tb_CTPrimaryAmps.BackColor = Color.White;
            this.tb_CTPrimaryAmps.Font = new System.Drawing.Font("Verdana", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_CTPrimaryAmps.Location = new System.Drawing.Point(176, 95);
            this.tb_CTPrimaryAmps.MaxLength = 5;
            this.tb_CTPrimaryAmps.Name = "tb_CTPrimaryAmps";
            this.tb_CTPrimaryAmps.Size = new System.Drawing.Size(82, 21);
            this.tb_CTPrimaryAmps.TabIndex = 1;
            this.tb_CTPrimaryAmps.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb_CTPrimaryAmps.WordWrap = false;
            this.tb_CTPrimaryAmps.TextChanged += new System.EventHandler(this.tb_CTPrimaryAmps_TextChanged);
            this.tb_CTPrimaryAmps.Enter += new System.EventHandler(this.tb_Enter);
            //
            // tb_PTRatio
            //
            this.tb_PTRatio.BackColor = Color.White;
            this.tb_PTRatio.Font = new System.Drawing.Font("Verdana", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_PTRatio.Location = new System.Drawing.Point(176, 167);
            this.tb_PTRatio.MaxLength = 6;
            this.tb_PTRatio.Name = "tb_PTRatio";
            this.tb_PTRatio.Size = new System.Drawing.Size(82, 21);
            this.tb_PTRatio.TabIndex = 3;
            this.tb_PTRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb_PTRatio.WordWrap = false;
            this.tb_PTRatio.TextChanged += new System.EventHandler(this.tb_PTRatio_TextChanged);
            this.tb_PTRatio.Enter += new System.EventHandler(this.tb_Enter);
            //
            // label_Setup_CTPrimary
            //
            this.label_Setup_CTPrimary.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Setup_CTPrimary.ForeColor = Color.MidnightBlue;
            this.label_Setup_CTPrimary.Location = new System.Drawing.Point(5, 99);
            this.label_Setup_CTPrimary.Name = "label_Setup_CTPrimary";
            this.label_Setup_CTPrimary.Size = new System.Drawing.Size(165, 18);
            this.label_Setup_CTPrimary.TabIndex = 2;
            this.label_Setup_CTPrimary.Text = "CT Primary (amps) :";
            this.label_Setup_CTPrimary.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // tb_SystemVoltage
            //
            this.tb_SystemVoltage.BackColor = Color.White;
            this.tb_SystemVoltage.Font = new System.Drawing.Font("Verdana", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_SystemVoltage.Location = new System.Drawing.Point(176, 204);
            this.tb_SystemVoltage.MaxLength = 5;
            this.tb_SystemVoltage.Name = "tb_SystemVoltage";
            this.tb_SystemVoltage.Size = new System.Drawing.Size(82, 21);
            this.tb_SystemVoltage.TabIndex = 4;
            this.tb_SystemVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb_SystemVoltage.TextChanged += new System.EventHandler(this.tb_SystemVoltage_TextChanged);
            this.tb_SystemVoltage.Enter += new System.EventHandler(this.tb_Enter);
            //
            // cb_CTSecondary
            //
            this.cb_CTSecondary.BackColor = Color.White;
            this.cb_CTSecondary.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_CTSecondary.Font = new System.Drawing.Font("Verdana", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_CTSecondary.FormattingEnabled = true;
            this.cb_CTSecondary.Items.AddRange(new object[] { "1/3 V", "1 V", "N/A (Rogowski)" });
            this.cb_CTSecondary.Location = new System.Drawing.Point(176, 132);
            this.cb_CTSecondary.Name = "cb_CTSecondary";
            this.cb_CTSecondary.Size = new System.Drawing.Size(126, 21);
            this.cb_CTSecondary.TabIndex = 2;
            this.cb_CTSecondary.SelectionChangeCommitted += new System.EventHandler(this.cb_CTSecondary_SelectionChangeCommitted);

            //
            // tab_NVs
            //
            this.tab_NVs.BackColor = Color.FromArgb(216, 228, 248);
            this.tab_NVs.Controls.Add(this.splitContainer_NVs);
            this.tab_NVs.Location = new System.Drawing.Point(4, 24);
            this.tab_NVs.Name = "tab_NVs";
            this.tab_NVs.Padding = new System.Windows.Forms.Padding(3);
            this.tab_NVs.Size = new System.Drawing.Size(789, 566);
            this.tab_NVs.TabIndex = 0;
            this.tab_NVs.Text = "Network Variables";
            this.tab_NVs.UseVisualStyleBackColor = true;
            // 
            // splitContainer_NVs
            // 
            this.splitContainer_NVs.BorderStyle = BorderStyle.FixedSingle;
            this.splitContainer_NVs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer_NVs.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer_NVs.IsSplitterFixed = true;
            this.splitContainer_NVs.Location = new System.Drawing.Point(3, 3);
            this.splitContainer_NVs.Name = "splitContainer_NVs";
            // 
            // splitContainer_NVs.Panel1
            // 
            this.splitContainer_NVs.Panel1.Controls.Add(this.panel_Status);
            this.splitContainer_NVs.Panel1.Controls.Add(this.panel_Energy);
            this.splitContainer_NVs.Panel1.Controls.Add(this.panel_Demand);
            this.splitContainer_NVs.Panel1.Controls.Add(this.label_PollRate);
            this.splitContainer_NVs.Panel1.Controls.Add(this.cb_PollRate);
            this.splitContainer_NVs.Panel1.Controls.Add(this.button_Instantaneous);
            this.splitContainer_NVs.Panel1.Controls.Add(this.button_Status);
            this.splitContainer_NVs.Panel1.Controls.Add(this.button_Energy); 
            this.splitContainer_NVs.Panel1.Controls.Add(this.button_Demand);
            this.splitContainer_NVs.Panel1MinSize = 180;
            // 
            // splitContainer_NVs.Panel2
            // 
            this.splitContainer_NVs.Panel2.Controls.Add(this.panel_Instantaneous);
            this.splitContainer_NVs.Size = new System.Drawing.Size(783, 560);
            this.splitContainer_NVs.SplitterDistance = 195;
            this.splitContainer_NVs.TabIndex = 0;
            //
            // panel_Status
            //
            this.panel_Status.AutoScroll = true;
            this.panel_Status.BackColor = Color.FromArgb(216, 228, 248);
            this.panel_Status.Controls.Add(this.colpan_nvs_stat_time);
            this.panel_Status.Controls.Add(this.colpan_nvs_stat_alerts);
            this.panel_Status.Controls.Add(this.colpan_nvs_stat_meterInfo);
            this.panel_Status.Location = new System.Drawing.Point(136, 478);
            this.panel_Status.Name = "panel_Status";
            this.panel_Status.Size = new System.Drawing.Size(27, 616);
            this.panel_Status.TabIndex = 13;
            this.panel_Status.Visible = false;
            //
            // colpan_nvs_stat_time
            //
            this.colpan_nvs_stat_time.BackColor = Color.Transparent;
            this.colpan_nvs_stat_time.Controls.Add(this.label123);
            this.colpan_nvs_stat_time.Controls.Add(this.tb_meterTime);
            this.colpan_nvs_stat_time.Controls.Add(this.dtPicker_manualTime);
            this.colpan_nvs_stat_time.Controls.Add(this.button_setManualTime);
            this.colpan_nvs_stat_time.Controls.Add(this.button_syncTimeToPC);
            this.colpan_nvs_stat_time.Dock = System.Windows.Forms.DockStyle.Top;
            this.colpan_nvs_stat_time.ExpandedHeight = 138;
            this.colpan_nvs_stat_time.Font = new System.Drawing.Font("Tahoma", 7.2f, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_nvs_stat_time.HeaderFont = new Font("Microsoft Sans Serif", 9, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_nvs_stat_time.HeaderText = "TIME";
            this.colpan_nvs_stat_time.HeaderTextColor = Color.FromArgb(255, 255, 255);
            this.colpan_nvs_stat_time.Location = new System.Drawing.Point(0, 392);
            this.colpan_nvs_stat_time.Name = "colpan_nvs_stat_time";
            this.colpan_nvs_stat_time.Size = new System.Drawing.Size(27, 138);
            this.colpan_nvs_stat_time.TabIndex = 2;
            this.colpan_nvs_stat_time.CollapseChanged += ColpanCollapseChanged;
            //
            // label123
            //
            this.label123.AutoSize = true;
            this.label123.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label123.Location = new System.Drawing.Point(14, 42);
            this.label123.Name = "label123";
            this.label123.Size = new System.Drawing.Size(145, 15);
            this.label123.TabIndex = 27;
            this.label123.Text = "Current Meter Time:";
            //
            // tb_meterTime
            //
            this.tb_meterTime.BackColor = Color.FromArgb(216, 228, 248);
            this.tb_meterTime.Font = new System.Drawing.Font("Verdana", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_meterTime.ForeColor = Color.MidnightBlue;
            this.tb_meterTime.Location = new System.Drawing.Point(14, 64);
            this.tb_meterTime.Name = "tb_meterTime";
            this.tb_meterTime.ReadOnly = true;
            this.tb_meterTime.Size = new System.Drawing.Size(386, 21);
            this.tb_meterTime.TabIndex = 0;
            //
            // dtPicker_manualTime
            //
            this.dtPicker_manualTime.CustomFormat = "dddd MMMM dd, yyyy hh:mm:ss tt";
            this.dtPicker_manualTime.Font = new System.Drawing.Font("Verdana", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtPicker_manualTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtPicker_manualTime.Location = new System.Drawing.Point(14, 106);
            this.dtPicker_manualTime.Name = "dtPicker_manualTime";
            this.dtPicker_manualTime.Size = new System.Drawing.Size(386, 21);
            this.dtPicker_manualTime.TabIndex = 2;
            //
            // button_setManualTime
            //
            this.button_setManualTime.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_setManualTime.Location = new System.Drawing.Point(411, 102);
            this.button_setManualTime.Margin = new System.Windows.Forms.Padding(5);
            this.button_setManualTime.Name = "button_setManualTime";
            this.button_setManualTime.Size = new System.Drawing.Size(167, 29);
            this.button_setManualTime.TabIndex = 3;
            this.button_setManualTime.Text = "SET TO CUSTOM TIME";
            this.button_setManualTime.UseVisualStyleBackColor = true;
            this.button_setManualTime.Click += new System.EventHandler(this.button_setManualTime_Click);
            //
            // button_syncTimeToPC
            //
            this.button_syncTimeToPC.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_syncTimeToPC.Location = new System.Drawing.Point(411, 60);
            this.button_syncTimeToPC.Margin = new System.Windows.Forms.Padding(5);
            this.button_syncTimeToPC.Name = "button_syncTimeToPC";
            this.button_syncTimeToPC.Size = new System.Drawing.Size(167, 29);
            this.button_syncTimeToPC.TabIndex = 1;
            this.button_syncTimeToPC.Text = "SYNC TO PC TIME";
            this.button_syncTimeToPC.UseVisualStyleBackColor = true;
            this.button_syncTimeToPC.Click += new System.EventHandler(this.button_syncTimeToPC_Click);
            //
            // colpan_nvs_stat_alerts
            //
            this.colpan_nvs_stat_alerts.BackColor = Color.Transparent;
            this.colpan_nvs_stat_alerts.Controls.Add(this.rtbAlert);
            this.colpan_nvs_stat_alerts.Dock = System.Windows.Forms.DockStyle.Top;
            this.colpan_nvs_stat_alerts.ExpandedHeight = 257;
            this.colpan_nvs_stat_alerts.Font = new System.Drawing.Font("Tahoma", 7.2f, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_nvs_stat_alerts.HeaderFont = new Font("Microsoft Sans Serif", 9, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_nvs_stat_alerts.HeaderText = "ALERTS";
            this.colpan_nvs_stat_alerts.HeaderTextColor = Color.FromArgb(255, 255, 255);
            this.colpan_nvs_stat_alerts.Location = new System.Drawing.Point(0, 135);
            this.colpan_nvs_stat_alerts.Name = "colpan_nvs_stat_alerts";
            this.colpan_nvs_stat_alerts.Size = new System.Drawing.Size(27, 257);
            this.colpan_nvs_stat_alerts.TabIndex = 1;
            this.colpan_nvs_stat_alerts.CollapseChanged += ColpanCollapseChanged;
            //
            // rtbAlert
            //
            this.rtbAlert.BackColor = Color.FromArgb(216, 228, 248);
            this.rtbAlert.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbAlert.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rtbAlert.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbAlert.ForeColor = Color.Green;
            this.rtbAlert.Location = new System.Drawing.Point(0, 34);
            this.rtbAlert.Name = "rtbAlert";
            this.rtbAlert.ReadOnly = true;
            this.rtbAlert.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtbAlert.Size = new System.Drawing.Size(27, 223);
            this.rtbAlert.TabIndex = 0;
            this.rtbAlert.Text = "NO ISSUE";
            //
            // colpan_nvs_stat_meterInfo
            //
            this.colpan_nvs_stat_meterInfo.BackColor = Color.Transparent;
            this.colpan_nvs_stat_meterInfo.Controls.Add(this.label125);
            this.colpan_nvs_stat_meterInfo.Controls.Add(this.tb_firmwareVersions);
            this.colpan_nvs_stat_meterInfo.Controls.Add(this.tb_serialNumber);
            this.colpan_nvs_stat_meterInfo.Controls.Add(this.label122);
            this.colpan_nvs_stat_meterInfo.Controls.Add(this.label124);
            this.colpan_nvs_stat_meterInfo.Controls.Add(this.tb_meterModel);
            this.colpan_nvs_stat_meterInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.colpan_nvs_stat_meterInfo.ExpandedHeight = 135;
            this.colpan_nvs_stat_meterInfo.Font = new System.Drawing.Font("Tahoma", 7.2f, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_nvs_stat_meterInfo.HeaderFont = new Font("Microsoft Sans Serif", 9, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_nvs_stat_meterInfo.HeaderText = "METER INFO";
            this.colpan_nvs_stat_meterInfo.HeaderTextColor = Color.FromArgb(255, 255, 255);
            this.colpan_nvs_stat_meterInfo.Location = new System.Drawing.Point(0, 0);
            this.colpan_nvs_stat_meterInfo.Name = "colpan_nvs_stat_meterInfo";
            this.colpan_nvs_stat_meterInfo.Size = new System.Drawing.Size(27, 135);
            this.colpan_nvs_stat_meterInfo.TabIndex = 0;
            this.colpan_nvs_stat_meterInfo.CollapseChanged += ColpanCollapseChanged;
            //
            // label125
            //
            this.label125.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label125.Location = new System.Drawing.Point(5, 100);
            this.label125.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.label125.Name = "label125";
            this.label125.Size = new System.Drawing.Size(160, 14);
            this.label125.TabIndex = 29;
            this.label125.Text = "Firmware Versions:";
            this.label125.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // tb_firmwareVersions
            //
            this.tb_firmwareVersions.AcceptsReturn = true;
            this.tb_firmwareVersions.BackColor = Color.FromArgb(216, 228, 248);
            this.tb_firmwareVersions.Font = new System.Drawing.Font("Verdana", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_firmwareVersions.ForeColor = Color.MidnightBlue;
            this.tb_firmwareVersions.Location = new System.Drawing.Point(169, 96);
            this.tb_firmwareVersions.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tb_firmwareVersions.Name = "tb_firmwareVersions";
            this.tb_firmwareVersions.ReadOnly = true;
            this.tb_firmwareVersions.Size = new System.Drawing.Size(314, 21);
            this.tb_firmwareVersions.TabIndex = 2;
            //
            // tb_serialNumber
            //
            this.tb_serialNumber.BackColor = Color.FromArgb(216, 228, 248);
            this.tb_serialNumber.Font = new System.Drawing.Font("Verdana", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_serialNumber.ForeColor = Color.MidnightBlue;
            this.tb_serialNumber.Location = new System.Drawing.Point(169, 68);
            this.tb_serialNumber.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tb_serialNumber.Name = "tb_serialNumber";
            this.tb_serialNumber.ReadOnly = true;
            this.tb_serialNumber.Size = new System.Drawing.Size(314, 21);
            this.tb_serialNumber.TabIndex = 1;
            //
            // label122
            //
            this.label122.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label122.Location = new System.Drawing.Point(105, 44);
            this.label122.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.label122.Name = "label122";
            this.label122.Size = new System.Drawing.Size(60, 14);
            this.label122.TabIndex = 26;
            this.label122.Text = "Model:";
            this.label122.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // label124
            //
            this.label124.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label124.Location = new System.Drawing.Point(40, 72);
            this.label124.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.label124.Name = "label124";
            this.label124.Size = new System.Drawing.Size(125, 14);
            this.label124.TabIndex = 28;
            this.label124.Text = "Serial Number:";
            this.label124.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // tb_meterModel
            //
            this.tb_meterModel.BackColor = Color.FromArgb(216, 228, 248);
            this.tb_meterModel.Font = new System.Drawing.Font("Verdana", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_meterModel.ForeColor = Color.MidnightBlue;
            this.tb_meterModel.Location = new System.Drawing.Point(169, 40);
            this.tb_meterModel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tb_meterModel.Name = "tb_meterModel";
            this.tb_meterModel.ReadOnly = true;
            this.tb_meterModel.Size = new System.Drawing.Size(314, 21);
            this.tb_meterModel.TabIndex = 0;
            //
            // panel_Energy
            //
            this.panel_Energy.AutoScroll = true;
            this.panel_Energy.AutoSize = true;
            this.panel_Energy.BackColor = Color.FromArgb(216, 228, 248);
            this.panel_Energy.Controls.Add(this.colpan_nvs_pulseCounters);
            this.panel_Energy.Controls.Add(this.colpan_nvs_energy);
            this.panel_Energy.ForeColor = Color.MidnightBlue;
            this.panel_Energy.Location = new System.Drawing.Point(98, 478);
            this.panel_Energy.Name = "panel_Energy";
            this.panel_Energy.Size = new System.Drawing.Size(28, 559);
            this.panel_Energy.TabIndex = 12;
            this.panel_Energy.Visible = false;
            //
            // colpan_nvs_pulseCounters
            //
            this.colpan_nvs_pulseCounters.BackColor = Color.Transparent;
            this.colpan_nvs_pulseCounters.Controls.Add(this.label_pulseCounter2);
            this.colpan_nvs_pulseCounters.Controls.Add(this.tb_pulseCounter1);
            this.colpan_nvs_pulseCounters.Controls.Add(this.tb_pulseCounter2);
            this.colpan_nvs_pulseCounters.Controls.Add(this.label_pulseCounter1);
            this.colpan_nvs_pulseCounters.Controls.Add(this.button_resetPulseCounters);
            this.colpan_nvs_pulseCounters.Dock = System.Windows.Forms.DockStyle.Top;
            this.colpan_nvs_pulseCounters.ExpandedHeight = 124;
            this.colpan_nvs_pulseCounters.Font = new System.Drawing.Font("Tahoma", 7.2f, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_nvs_pulseCounters.HeaderFont = new Font("Microsoft Sans Serif", 9, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_nvs_pulseCounters.HeaderText = "PULSE COUNTER(S)";
            this.colpan_nvs_pulseCounters.HeaderTextColor = Color.FromArgb(255, 255, 255);
            this.colpan_nvs_pulseCounters.Location = new System.Drawing.Point(0, 405);
            this.colpan_nvs_pulseCounters.Name = "colpan_nvs_pulseCounters";
            this.colpan_nvs_pulseCounters.Size = new System.Drawing.Size(28, 113);
            this.colpan_nvs_pulseCounters.TabIndex = 14;
            this.colpan_nvs_pulseCounters.CollapseChanged += ColpanCollapseChanged;
            //
            // label_pulseCounter2
            //
            this.label_pulseCounter2.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_pulseCounter2.Location = new System.Drawing.Point(5, 81);
            this.label_pulseCounter2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.label_pulseCounter2.Name = "label_pulseCounter2";
            this.label_pulseCounter2.Size = new System.Drawing.Size(135, 18);
            this.label_pulseCounter2.TabIndex = 37;
            this.label_pulseCounter2.Text = "Pulse Counter 2:";
            this.label_pulseCounter2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // tb_pulseCounter1
            //
            this.tb_pulseCounter1.BackColor = Color.FromArgb(216, 228, 248);
            this.tb_pulseCounter1.Font = new System.Drawing.Font("Verdana", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_pulseCounter1.ForeColor = Color.MidnightBlue;
            this.tb_pulseCounter1.Location = new System.Drawing.Point(144, 49);
            this.tb_pulseCounter1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tb_pulseCounter1.Name = "tb_pulseCounter1";
            this.tb_pulseCounter1.ReadOnly = true;
            this.tb_pulseCounter1.Size = new System.Drawing.Size(135, 21);
            this.tb_pulseCounter1.TabIndex = 34;
            this.tb_pulseCounter1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // tb_pulseCounter2
            //
            this.tb_pulseCounter2.BackColor = Color.FromArgb(216, 228, 248);
            this.tb_pulseCounter2.Font = new System.Drawing.Font("Verdana", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_pulseCounter2.ForeColor = Color.MidnightBlue;
            this.tb_pulseCounter2.Location = new System.Drawing.Point(144, 77);
            this.tb_pulseCounter2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tb_pulseCounter2.Name = "tb_pulseCounter2";
            this.tb_pulseCounter2.ReadOnly = true;
            this.tb_pulseCounter2.Size = new System.Drawing.Size(135, 21);
            this.tb_pulseCounter2.TabIndex = 36;
            this.tb_pulseCounter2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // label_pulseCounter1
            //
            this.label_pulseCounter1.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_pulseCounter1.Location = new System.Drawing.Point(5, 53);
            this.label_pulseCounter1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.label_pulseCounter1.Name = "label_pulseCounter1";
            this.label_pulseCounter1.Size = new System.Drawing.Size(135, 18);
            this.label_pulseCounter1.TabIndex = 35;
            this.label_pulseCounter1.Text = "Pulse Counter 1:";
            this.label_pulseCounter1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // button_resetPulseCounters
            //
            this.button_resetPulseCounters.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_resetPulseCounters.Location = new System.Drawing.Point(329, 49);
            this.button_resetPulseCounters.Margin = new System.Windows.Forms.Padding(5);
            this.button_resetPulseCounters.Name = "button_resetPulseCounters";
            this.button_resetPulseCounters.Size = new System.Drawing.Size(212, 34);
            this.button_resetPulseCounters.TabIndex = 38;
            this.button_resetPulseCounters.Text = "RESET PULSE COUNTERS";
            this.button_resetPulseCounters.UseVisualStyleBackColor = true;
            this.button_resetPulseCounters.Click += new System.EventHandler(this.button_resetPulseCounters_Click);
            //
            // colpan_nvs_energy
            //
            this.colpan_nvs_energy.BackColor = Color.Transparent;
            this.colpan_nvs_energy.Controls.Add(this.groupBox11);
            this.colpan_nvs_energy.Controls.Add(this.groupBox12);
            this.colpan_nvs_energy.Controls.Add(this.groupBox15);
            this.colpan_nvs_energy.Controls.Add(this.panel1);
            this.colpan_nvs_energy.Dock = System.Windows.Forms.DockStyle.Top;
            this.colpan_nvs_energy.ExpandedHeight = 405;
            this.colpan_nvs_energy.Font = new System.Drawing.Font("Tahoma", 7.2f, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_nvs_energy.HeaderFont = new Font("Microsoft Sans Serif", 9, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_nvs_energy.HeaderText = "ENERGY";
            this.colpan_nvs_energy.HeaderTextColor = Color.FromArgb(255, 255, 255);
            this.colpan_nvs_energy.Location = new System.Drawing.Point(0, 0);
            this.colpan_nvs_energy.Name = "colpan_nvs_energy";
            this.colpan_nvs_energy.Size = new System.Drawing.Size(28, 405);
            this.colpan_nvs_energy.TabIndex = 13;
            this.colpan_nvs_energy.CollapseChanged += ColpanCollapseChanged;
            //
            // groupBox11
            //
            this.groupBox11.Controls.Add(this.label112);
            this.groupBox11.Controls.Add(this.label113);
            this.groupBox11.Controls.Add(this.tb_energy_real_phC);
            this.groupBox11.Controls.Add(this.label110);
            this.groupBox11.Controls.Add(this.label111);
            this.groupBox11.Controls.Add(this.tb_energy_real_phB);
            this.groupBox11.Controls.Add(this.label72);
            this.groupBox11.Controls.Add(this.label73);
            this.groupBox11.Controls.Add(this.tb_energy_real_phA);
            this.groupBox11.Controls.Add(this.label74);
            this.groupBox11.Controls.Add(this.label75);
            this.groupBox11.Controls.Add(this.tb_energy_real_total);
            this.groupBox11.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox11.Font = new System.Drawing.Font("Lucida Bright", 8.5f, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox11.Location = new System.Drawing.Point(0, 31);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(28, 153);
            this.groupBox11.TabIndex = 37;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "REAL";
            //
            // label112
            //
            this.label112.AutoSize = true;
            this.label112.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label112.Location = new System.Drawing.Point(228, 113);
            this.label112.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(35, 15);
            this.label112.TabIndex = 38;
            this.label112.Text = "kWh";
            //
            // label113
            //
            this.label113.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label113.Location = new System.Drawing.Point(5, 113);
            this.label113.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.label113.Name = "label113";
            this.label113.Size = new System.Drawing.Size(75, 18);
            this.label113.TabIndex = 36;
            this.label113.Text = "Phase C:";
            this.label113.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // tb_energy_real_phC
            //
            this.tb_energy_real_phC.BackColor = Color.FromArgb(216, 228, 248);
            this.tb_energy_real_phC.Font = new System.Drawing.Font("Verdana", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_energy_real_phC.ForeColor = Color.MidnightBlue;
            this.tb_energy_real_phC.Location = new System.Drawing.Point(89, 110);
            this.tb_energy_real_phC.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tb_energy_real_phC.Name = "tb_energy_real_phC";
            this.tb_energy_real_phC.ReadOnly = true;
            this.tb_energy_real_phC.Size = new System.Drawing.Size(135, 21);
            this.tb_energy_real_phC.TabIndex = 37;
            this.tb_energy_real_phC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // label110
            //
            this.label110.AutoSize = true;
            this.label110.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label110.Location = new System.Drawing.Point(228, 85);
            this.label110.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.label110.Name = "label110";
            this.label110.Size = new System.Drawing.Size(35, 15);
            this.label110.TabIndex = 35;
            this.label110.Text = "kWh";
            //
            // label111
            //
            this.label111.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label111.Location = new System.Drawing.Point(5, 85);
            this.label111.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.label111.Name = "label111";
            this.label111.Size = new System.Drawing.Size(75, 18);
            this.label111.TabIndex = 33;
            this.label111.Text = "Phase B:";
            this.label111.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // tb_energy_real_phB
            //
            this.tb_energy_real_phB.BackColor = Color.FromArgb(216, 228, 248);
            this.tb_energy_real_phB.Font = new System.Drawing.Font("Verdana", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_energy_real_phB.ForeColor = Color.MidnightBlue;
            this.tb_energy_real_phB.Location = new System.Drawing.Point(89, 82);
            this.tb_energy_real_phB.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tb_energy_real_phB.Name = "tb_energy_real_phB";
            this.tb_energy_real_phB.ReadOnly = true;
            this.tb_energy_real_phB.Size = new System.Drawing.Size(135, 21);
            this.tb_energy_real_phB.TabIndex = 34;
            this.tb_energy_real_phB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // label72
            //
            this.label72.AutoSize = true;
            this.label72.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label72.Location = new System.Drawing.Point(228, 57);
            this.label72.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(35, 15);
            this.label72.TabIndex = 29;
            this.label72.Text = "kWh";
            //
            // label73
            //
            this.label73.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label73.Location = new System.Drawing.Point(5, 57);
            this.label73.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(75, 18);
            this.label73.TabIndex = 27;
            this.label73.Text = "Phase A:";
            this.label73.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // tb_energy_real_phA
            //
            this.tb_energy_real_phA.BackColor = Color.FromArgb(216, 228, 248);
            this.tb_energy_real_phA.Font = new System.Drawing.Font("Verdana", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_energy_real_phA.ForeColor = Color.MidnightBlue;
            this.tb_energy_real_phA.Location = new System.Drawing.Point(89, 54);
            this.tb_energy_real_phA.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tb_energy_real_phA.Name = "tb_energy_real_phA";
            this.tb_energy_real_phA.ReadOnly = true;
            this.tb_energy_real_phA.Size = new System.Drawing.Size(135, 21);
            this.tb_energy_real_phA.TabIndex = 28;
            this.tb_energy_real_phA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // label74
            //
            this.label74.AutoSize = true;
            this.label74.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label74.Location = new System.Drawing.Point(228, 29);
            this.label74.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(35, 15);
            this.label74.TabIndex = 26;
            this.label74.Text = "kWh";
            //
            // label75
            //
            this.label75.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label75.Location = new System.Drawing.Point(5, 29);
            this.label75.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(75, 18);
            this.label75.TabIndex = 24;
            this.label75.Text = "Total:";
            this.label75.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // tb_energy_real_total
            //
            this.tb_energy_real_total.BackColor = Color.FromArgb(216, 228, 248);
            this.tb_energy_real_total.Font = new System.Drawing.Font("Verdana", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_energy_real_total.ForeColor = Color.MidnightBlue;
            this.tb_energy_real_total.Location = new System.Drawing.Point(89, 26);
            this.tb_energy_real_total.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tb_energy_real_total.Name = "tb_energy_real_total";
            this.tb_energy_real_total.ReadOnly = true;
            this.tb_energy_real_total.Size = new System.Drawing.Size(135, 21);
            this.tb_energy_real_total.TabIndex = 25;
            this.tb_energy_real_total.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // groupBox12
            //
            this.groupBox12.Controls.Add(this.label70);
            this.groupBox12.Controls.Add(this.label102);
            this.groupBox12.Controls.Add(this.tb_energy_react_total);
            this.groupBox12.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox12.Font = new System.Drawing.Font("Lucida Bright", 8.5f, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox12.Location = new System.Drawing.Point(0, 184);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(28, 69);
            this.groupBox12.TabIndex = 38;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "REACTIVE";
            //
            // label70
            //
            this.label70.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label70.Location = new System.Drawing.Point(5, 30);
            this.label70.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(75, 18);
            this.label70.TabIndex = 27;
            this.label70.Text = "Total:";
            this.label70.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // label102
            //
            this.label102.AutoSize = true;
            this.label102.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label102.Location = new System.Drawing.Point(228, 30);
            this.label102.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.label102.Name = "label102";
            this.label102.Size = new System.Drawing.Size(51, 15);
            this.label102.TabIndex = 26;
            this.label102.Text = "kVARh";
            //
            // tb_energy_react_total
            //
            this.tb_energy_react_total.BackColor = Color.FromArgb(216, 228, 248);
            this.tb_energy_react_total.Font = new System.Drawing.Font("Verdana", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_energy_react_total.ForeColor = Color.MidnightBlue;
            this.tb_energy_react_total.Location = new System.Drawing.Point(89, 27);
            this.tb_energy_react_total.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tb_energy_react_total.Name = "tb_energy_react_total";
            this.tb_energy_react_total.ReadOnly = true;
            this.tb_energy_react_total.Size = new System.Drawing.Size(135, 21);
            this.tb_energy_react_total.TabIndex = 25;
            this.tb_energy_react_total.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // groupBox15
            //
            this.groupBox15.Controls.Add(this.label71);
            this.groupBox15.Controls.Add(this.label108);
            this.groupBox15.Controls.Add(this.tb_energy_apparent_total);
            this.groupBox15.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox15.Font = new System.Drawing.Font("Lucida Bright", 8.5f, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox15.Location = new System.Drawing.Point(0, 253);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(28, 69);
            this.groupBox15.TabIndex = 39;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "APPARENT";
            //
            // label71
            //
            this.label71.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label71.Location = new System.Drawing.Point(5, 30);
            this.label71.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(75, 18);
            this.label71.TabIndex = 33;
            this.label71.Text = "Total:";
            this.label71.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // label108
            //
            this.label108.AutoSize = true;
            this.label108.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label108.Location = new System.Drawing.Point(228, 30);
            this.label108.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.label108.Name = "label108";
            this.label108.Size = new System.Drawing.Size(42, 15);
            this.label108.TabIndex = 26;
            this.label108.Text = "kVAh";
            //
            // tb_energy_apparent_total
            //
            this.tb_energy_apparent_total.BackColor = Color.FromArgb(216, 228, 248);
            this.tb_energy_apparent_total.Font = new System.Drawing.Font("Verdana", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_energy_apparent_total.ForeColor = Color.MidnightBlue;
            this.tb_energy_apparent_total.Location = new System.Drawing.Point(89, 27);
            this.tb_energy_apparent_total.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tb_energy_apparent_total.Name = "tb_energy_apparent_total";
            this.tb_energy_apparent_total.ReadOnly = true;
            this.tb_energy_apparent_total.Size = new System.Drawing.Size(135, 21);
            this.tb_energy_apparent_total.TabIndex = 25;
            this.tb_energy_apparent_total.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // panel1
            //
            this.panel1.Controls.Add(this.label90);
            this.panel1.Controls.Add(this.button_resetEnergy);
            this.panel1.Controls.Add(this.tb_energyResetCnt);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 322);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(28, 83);
            this.panel1.TabIndex = 40;
            //
            // label90
            //
            this.label90.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label90.Location = new System.Drawing.Point(301, 33);
            this.label90.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(170, 18);
            this.label90.TabIndex = 33;
            this.label90.Text = "Energy Reset Count:";
            this.label90.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // button_resetEnergy
            //
            this.button_resetEnergy.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_resetEnergy.Location = new System.Drawing.Point(16, 22);
            this.button_resetEnergy.Margin = new System.Windows.Forms.Padding(5);
            this.button_resetEnergy.Name = "button_resetEnergy";
            this.button_resetEnergy.Size = new System.Drawing.Size(280, 34);
            this.button_resetEnergy.TabIndex = 39;
            this.button_resetEnergy.Text = "RESET ENERGY ACCUMULATORS";
            this.button_resetEnergy.UseVisualStyleBackColor = true;
            this.button_resetEnergy.Click += new System.EventHandler(this.button_resetEnergy_Click);
            //
            // tb_energyResetCnt
            //
            this.tb_energyResetCnt.BackColor = Color.FromArgb(216, 228, 248);
            this.tb_energyResetCnt.Font = new System.Drawing.Font("Verdana", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_energyResetCnt.ForeColor = Color.MidnightBlue;
            this.tb_energyResetCnt.Location = new System.Drawing.Point(475, 29);
            this.tb_energyResetCnt.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tb_energyResetCnt.Name = "tb_energyResetCnt";
            this.tb_energyResetCnt.ReadOnly = true;
            this.tb_energyResetCnt.Size = new System.Drawing.Size(82, 21);
            this.tb_energyResetCnt.TabIndex = 25;
            this.tb_energyResetCnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // panel_Demand
            //
            this.panel_Demand.AutoScroll = true;
            this.panel_Demand.AutoSize = true;
            this.panel_Demand.BackColor = Color.FromArgb(216, 228, 248);
            this.panel_Demand.Controls.Add(this.colpan_nvs_demand_max);
            this.panel_Demand.Controls.Add(this.colpan_nvs_demand_present);
            this.panel_Demand.ForeColor = Color.MidnightBlue;
            this.panel_Demand.Location = new System.Drawing.Point(53, 478);
            this.panel_Demand.Name = "panel_Demand";
            this.panel_Demand.Size = new System.Drawing.Size(31, 616);
            this.panel_Demand.TabIndex = 13;
            this.panel_Demand.Visible = false;
            //
            // colpan_nvs_demand_max
            // 
            this.colpan_nvs_demand_max.BackColor = Color.Transparent;
            this.colpan_nvs_demand_max.Controls.Add(this.groupBox10);
            this.colpan_nvs_demand_max.Dock = DockStyle.Top;
            this.colpan_nvs_demand_max.ExpandedHeight = 133;
            this.colpan_nvs_demand_max.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_nvs_demand_max.ForeColor = Color.MidnightBlue;
            this.colpan_nvs_demand_max.HeaderFont = new Font("Microsoft Sans Serif", 9, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_nvs_demand_max.HeaderText = "MAXIMUM TOTAL DEMAND";
            this.colpan_nvs_demand_max.HeaderTextColor = Color.FromArgb(255, 255, 255);
            this.colpan_nvs_demand_max.Location = new System.Drawing.Point(0, 133);
            this.colpan_nvs_demand_max.Name = "colpan_nvs_demand_max";
            this.colpan_nvs_demand_max.Size = new System.Drawing.Size(31, 133);
            this.colpan_nvs_demand_max.TabIndex = 1;
            this.colpan_nvs_demand_max.CollapseChanged += ColpanCollapseChanged;
            //
            // groupBox10
            //
            this.groupBox10.Controls.Add(this.button_maxDmndReset);
            this.groupBox10.Controls.Add(this.label61);
            this.groupBox10.Controls.Add(this.label65);
            this.groupBox10.Controls.Add(this.label66);
            this.groupBox10.Controls.Add(this.tb_demand_max_real);
            this.groupBox10.Controls.Add(this.label67);
            this.groupBox10.Controls.Add(this.label68);
            this.groupBox10.Controls.Add(this.label69);
            this.groupBox10.Controls.Add(this.tb_demand_max_react);
            this.groupBox10.Controls.Add(this.tb_demand_max_app);
            this.groupBox10.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox10.Location = new System.Drawing.Point(0, 24);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(31, 109);
            this.groupBox10.TabIndex = 25;
            this.groupBox10.TabStop = false;
            //
            // button_maxDmndReset
            //
            this.button_maxDmndReset.Font = new System.Drawing.Font("Lucida Bright", 9, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_maxDmndReset.Location = new System.Drawing.Point(337, 40);
            this.button_maxDmndReset.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.button_maxDmndReset.Name = "button_maxDmndReset";
            this.button_maxDmndReset.Size = new System.Drawing.Size(231, 33);
            this.button_maxDmndReset.TabIndex = 3;
            this.button_maxDmndReset.Text = "RESET MAXIMUM DEMAND";
            this.button_maxDmndReset.UseVisualStyleBackColor = true;
            this.button_maxDmndReset.Click += new System.EventHandler(this.button_maxDmndReset_Click);
            //
            // label61
            //
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(282, 78);
            this.label61.Margin = new System.Windows.Forms.Padding(2);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(34, 15);
            this.label61.TabIndex = 27;
            this.label61.Text = "kVA";
            //
            // label65
            //
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(282, 50);
            this.label65.Margin = new System.Windows.Forms.Padding(2);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(43, 15);
            this.label65.TabIndex = 26;
            this.label65.Text = "kVAR";
            //
            // label66
            //
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(282, 22);
            this.label66.Margin = new System.Windows.Forms.Padding(2);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(27, 15);
            this.label66.TabIndex = 25;
            this.label66.Text = "kW";
            //
            // tb_demand_max_real
            //
            this.tb_demand_max_real.AcceptsReturn = true;
            this.tb_demand_max_real.BackColor = Color.FromArgb(216, 228, 248);
            this.tb_demand_max_real.Font = new System.Drawing.Font("Verdana", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_demand_max_real.ForeColor = Color.MidnightBlue;
            this.tb_demand_max_real.Location = new System.Drawing.Point(149, 19);
            this.tb_demand_max_real.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tb_demand_max_real.Name = "tb_demand_max_real";
            this.tb_demand_max_real.ReadOnly = true;
            this.tb_demand_max_real.Size = new System.Drawing.Size(129, 21);
            this.tb_demand_max_real.TabIndex = 0;
            this.tb_demand_max_real.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // label67
            //
            this.label67.Location = new System.Drawing.Point(5, 50);
            this.label67.Margin = new System.Windows.Forms.Padding(2);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(140, 18);
            this.label67.TabIndex = 8;
            this.label67.Text = "Reactive Power:";
            this.label67.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // label68
            //
            this.label68.Location = new System.Drawing.Point(5, 22);
            this.label68.Margin = new System.Windows.Forms.Padding(2);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(140, 18);
            this.label68.TabIndex = 15;
            this.label68.Text = "Real Power:";
            this.label68.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // label69
            //
            this.label69.Location = new System.Drawing.Point(5, 78);
            this.label69.Margin = new System.Windows.Forms.Padding(2);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(140, 18);
            this.label69.TabIndex = 16;
            this.label69.Text = "Apparent Power:";
            this.label69.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // tb_demand_max_react
            //
            this.tb_demand_max_react.BackColor = Color.FromArgb(216, 228, 248);
            this.tb_demand_max_react.Font = new System.Drawing.Font("Verdana", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_demand_max_react.ForeColor = Color.MidnightBlue;
            this.tb_demand_max_react.Location = new System.Drawing.Point(149, 47);
            this.tb_demand_max_react.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tb_demand_max_react.Name = "tb_demand_max_react";
            this.tb_demand_max_react.ReadOnly = true;
            this.tb_demand_max_react.Size = new System.Drawing.Size(129, 21);
            this.tb_demand_max_react.TabIndex = 1;
            this.tb_demand_max_react.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // tb_demand_max_app
            //
            this.tb_demand_max_app.BackColor = Color.FromArgb(216, 228, 248);
            this.tb_demand_max_app.Font = new System.Drawing.Font("Verdana", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_demand_max_app.ForeColor = Color.MidnightBlue;
            this.tb_demand_max_app.Location = new System.Drawing.Point(149, 75);
            this.tb_demand_max_app.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tb_demand_max_app.Name = "tb_demand_max_app";
            this.tb_demand_max_app.ReadOnly = true;
            this.tb_demand_max_app.Size = new System.Drawing.Size(129, 21);
            this.tb_demand_max_app.TabIndex = 2;
            this.tb_demand_max_app.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // colpan_nvs_demand_present
            //
            this.colpan_nvs_demand_present.BackColor = Color.Transparent;
            this.colpan_nvs_demand_present.Controls.Add(this.groupBox9);
            this.colpan_nvs_demand_present.Dock = DockStyle.Top;
            this.colpan_nvs_demand_present.ExpandedHeight = 133;
            this.colpan_nvs_demand_present.Font = new System.Drawing.Font("Lucida Bright", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_nvs_demand_present.ForeColor = Color.MidnightBlue;
            this.colpan_nvs_demand_present.HeaderFont = new Font("Microsoft Sans Serif", 9, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_nvs_demand_present.HeaderText = "TOTAL PRESENT DEMAND";
            this.colpan_nvs_demand_present.HeaderTextColor = Color.FromArgb(255, 255, 255);
            this.colpan_nvs_demand_present.Location = new System.Drawing.Point(0, 0);
            this.colpan_nvs_demand_present.Name = "colpan_nvs_demand_present";
            this.colpan_nvs_demand_present.Size = new System.Drawing.Size(31, 133);
            this.colpan_nvs_demand_present.TabIndex = 0;
            this.colpan_nvs_demand_present.CollapseChanged += ColpanCollapseChanged;
            //
            // groupBox9
            //
            this.groupBox9.Controls.Add(this.label58);
            this.groupBox9.Controls.Add(this.label59);
            this.groupBox9.Controls.Add(this.label60);
            this.groupBox9.Controls.Add(this.tb_demand_present_real);
            this.groupBox9.Controls.Add(this.label62);
            this.groupBox9.Controls.Add(this.label63);
            this.groupBox9.Controls.Add(this.label64);
            this.groupBox9.Controls.Add(this.tb_demand_present_reactive);
            this.groupBox9.Controls.Add(this.tb_demand_present_apparent);
            this.groupBox9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox9.Location = new System.Drawing.Point(0, 24);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(31, 109);
            this.groupBox9.TabIndex = 24;
            this.groupBox9.TabStop = false;
            //
            // label58
            //
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(282, 78);
            this.label58.Margin = new System.Windows.Forms.Padding(2);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(34, 15);
            this.label58.TabIndex = 27;
            this.label58.Text = "kVA";
            //
            // label59
            //
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(282, 50);
            this.label59.Margin = new System.Windows.Forms.Padding(2);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(43, 15);
            this.label59.TabIndex = 26;
            this.label59.Text = "kVAR";
            //
            // label60
            //
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(282, 23);
            this.label60.Margin = new System.Windows.Forms.Padding(2);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(27, 15);
            this.label60.TabIndex = 25;
            this.label60.Text = "kW";
            //
            // tb_demand_present_real
            //
            this.tb_demand_present_real.BackColor = Color.FromArgb(216, 228, 248);
            this.tb_demand_present_real.Font = new System.Drawing.Font("Verdana", 8.5f,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_demand_present_real.ForeColor = Color.MidnightBlue;
            this.tb_demand_present_real.Location = new System.Drawing.Point(149, 19);
            this.tb_demand_present_real.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tb_demand_present_real.Name = "tb_demand_present_real";
            this.tb_demand_present_real.ReadOnly = true;
            this.tb_demand_present_real.Size = new System.Drawing.Size(129, 21);
            this.tb_demand_present_real.TabIndex = 0;
            this.tb_demand_present_real.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // label62
            //
            this.label62.Location = new System.Drawing.Point(5, 50);
            this.label62.Margin = new System.Windows.Forms.Padding(2);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(140, 18);
            this.label62.TabIndex = 8;
            this.label62.Text = "Reactive Power:";
            this.label62.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // label63
            //
            this.label63.Location = new System.Drawing.Point(5, 23);
            this.label63.Margin = new System.Windows.Forms.Padding(2);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(140, 18);
            this.label63.TabIndex = 15;
            this.label63.Text = "Real Power:";
            this.label63.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // label64
            //
            this.label64.Location = new System.Drawing.Point(5, 78);
            this.label64.Margin = new System.Windows.Forms.Padding(2);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(140, 18);
            this.label64.TabIndex = 16;
            this.label64.Text = "Apparent Power:";
            this.label64.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // tb_demand_present_reactive
            //
            this.tb_demand_present_reactive.BackColor = Color.FromArgb(216, 228, 248);
            }

        }
    }
