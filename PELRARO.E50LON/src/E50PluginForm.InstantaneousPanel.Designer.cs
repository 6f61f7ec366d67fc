using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using PELRARO.E50LON;
using Echelon;

namespace PELRARO.E50LON
{
    partial class E50PluginForm
    {
        #region Windows Form Designer generated code

        private void InitializeInstantaneousPanel()
        {
            this.tb_demand_present_reactive.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_demand_present_reactive.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_demand_present_reactive.Location = new System.Drawing.Point(149, 47);
            this.tb_demand_present_reactive.Margin = new System.Windows.Forms.Padding(2);
            this.tb_demand_present_reactive.Name = "tb_demand_present_reactive";
            this.tb_demand_present_reactive.ReadOnly = true;
            this.tb_demand_present_reactive.Size = new System.Drawing.Size(129, 21);
            this.tb_demand_present_reactive.TabIndex = 1;
            this.tb_demand_present_reactive.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_demand_present_apparent
            // 
            this.tb_demand_present_apparent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_demand_present_apparent.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_demand_present_apparent.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_demand_present_apparent.Location = new System.Drawing.Point(149, 75);
            this.tb_demand_present_apparent.Margin = new System.Windows.Forms.Padding(2);
            this.tb_demand_present_apparent.Name = "tb_demand_present_apparent";
            this.tb_demand_present_apparent.ReadOnly = true;
            this.tb_demand_present_apparent.Size = new System.Drawing.Size(129, 21);
            this.tb_demand_present_apparent.TabIndex = 2;
            this.tb_demand_present_apparent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label_PollRate
            // 
            this.label_PollRate.AutoSize = true;
            this.label_PollRate.Location = new System.Drawing.Point(27, 234);
            this.label_PollRate.Name = "label_PollRate";
            this.label_PollRate.Size = new System.Drawing.Size(115, 15);
            this.label_PollRate.TabIndex = 4;
            this.label_PollRate.Text = "Poll Rate (sec) :";
            // 
            // cb_PollRate
            // 
            this.cb_PollRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_PollRate.FormattingEnabled = true;
            this.cb_PollRate.Items.AddRange(new object[] {
            "5",
            "10",
            "15",
            "30"});
            this.cb_PollRate.Location = new System.Drawing.Point(27, 256);
            this.cb_PollRate.MaxDropDownItems = 4;
            this.cb_PollRate.Name = "cb_PollRate";
            this.cb_PollRate.Size = new System.Drawing.Size(121, 23);
            this.cb_PollRate.TabIndex = 5;
            this.cb_PollRate.SelectionChangeCommitted += new System.EventHandler(this.cb_PollRate_SelectionChangeCommitted);
            // 
            // button_Instantaneous
            // 
            this.button_Instantaneous.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(150)))), ((int)(((byte)(223)))));
            this.button_Instantaneous.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button_Instantaneous.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Instantaneous.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(75)))), ((int)(((byte)(138)))));
            this.button_Instantaneous.FlatAppearance.BorderSize = 0;
            this.button_Instantaneous.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.button_Instantaneous.FlatAppearance.MouseOverBackColor = System.Drawing.Color.RoyalBlue;
            this.button_Instantaneous.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Instantaneous.Font = new System.Drawing.Font("Lucida Bright", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Instantaneous.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button_Instantaneous.Location = new System.Drawing.Point(20, 62);
            this.button_Instantaneous.Margin = new System.Windows.Forms.Padding(1);
            this.button_Instantaneous.Name = "button_Instantaneous";
            this.button_Instantaneous.Size = new System.Drawing.Size(152, 39);
            this.button_Instantaneous.TabIndex = 0;
            this.button_Instantaneous.Text = "INSTANTANEOUS";
            this.button_Instantaneous.UseVisualStyleBackColor = false;
            this.button_Instantaneous.Click += new System.EventHandler(this.button_Instantaneous_Click);
            // 
            // button_Status
            // 
            this.button_Status.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(150)))), ((int)(((byte)(223)))));
            this.button_Status.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button_Status.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Status.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(75)))), ((int)(((byte)(138)))));
            this.button_Status.FlatAppearance.BorderSize = 0;
            this.button_Status.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.button_Status.FlatAppearance.MouseOverBackColor = System.Drawing.Color.RoyalBlue;
            this.button_Status.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Status.Font = new System.Drawing.Font("Lucida Bright", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Status.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button_Status.Location = new System.Drawing.Point(20, 182);
            this.button_Status.Margin = new System.Windows.Forms.Padding(1);
            this.button_Status.Name = "button_Status";
            this.button_Status.Size = new System.Drawing.Size(152, 39);
            this.button_Status.TabIndex = 3;
            this.button_Status.Text = "STATUS";
            this.button_Status.UseVisualStyleBackColor = false;
            this.button_Status.Click += new System.EventHandler(this.button_Status_Click);
            // 
            // button_Energy
            // 
            this.button_Energy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(150)))), ((int)(((byte)(223)))));
            this.button_Energy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button_Energy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Energy.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(75)))), ((int)(((byte)(138)))));
            this.button_Energy.FlatAppearance.BorderSize = 0;
            this.button_Energy.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.button_Energy.FlatAppearance.MouseOverBackColor = System.Drawing.Color.RoyalBlue;
            this.button_Energy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Energy.Font = new System.Drawing.Font("Lucida Bright", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Energy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button_Energy.Location = new System.Drawing.Point(20, 142);
            this.button_Energy.Margin = new System.Windows.Forms.Padding(1);
            this.button_Energy.Name = "button_Energy";
            this.button_Energy.Size = new System.Drawing.Size(152, 39);
            this.button_Energy.TabIndex = 2;
            this.button_Energy.Text = "ENERGY";
            this.button_Energy.UseVisualStyleBackColor = false;
            this.button_Energy.Click += new System.EventHandler(this.button_Energy_Click);
            // 
            // button_Demand
            // 
            this.button_Demand.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(150)))), ((int)(((byte)(223)))));
            this.button_Demand.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button_Demand.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Demand.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(75)))), ((int)(((byte)(138)))));
            this.button_Demand.FlatAppearance.BorderSize = 0;
            this.button_Demand.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.button_Demand.FlatAppearance.MouseOverBackColor = System.Drawing.Color.RoyalBlue;
            this.button_Demand.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Demand.Font = new System.Drawing.Font("Lucida Bright", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Demand.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.button_Demand.Location = new System.Drawing.Point(20, 102);
            this.button_Demand.Margin = new System.Windows.Forms.Padding(1);
            this.button_Demand.Name = "button_Demand";
            this.button_Demand.Size = new System.Drawing.Size(152, 39);
            this.button_Demand.TabIndex = 1;
            this.button_Demand.Text = "DEMAND";
            this.button_Demand.UseVisualStyleBackColor = false;
            this.button_Demand.Click += new System.EventHandler(this.button_Demand_Click);
            // 
            // panel_Instantaneous
            // 
            this.panel_Instantaneous.AutoScroll = true;
            this.panel_Instantaneous.AutoSize = true;
            this.panel_Instantaneous.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.panel_Instantaneous.Controls.Add(this.colpan_nvs_inst_CPhase);
            this.panel_Instantaneous.Controls.Add(this.colpan_nvs_inst_BPhase);
            this.panel_Instantaneous.Controls.Add(this.colpan_nvs_inst_APhase);
            this.panel_Instantaneous.Controls.Add(this.colpan_nvs_inst_3Phase);
            this.panel_Instantaneous.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Instantaneous.ForeColor = System.Drawing.Color.MidnightBlue;
            this.panel_Instantaneous.Location = new System.Drawing.Point(0, 0);
            this.panel_Instantaneous.Name = "panel_Instantaneous";
            this.panel_Instantaneous.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.panel_Instantaneous.Size = new System.Drawing.Size(582, 558);
            this.panel_Instantaneous.TabIndex = 13;
            // 
            // colpan_nvs_inst_CPhase
            // 
            this.colpan_nvs_inst_CPhase.BackColor = System.Drawing.Color.Transparent;
            this.colpan_nvs_inst_CPhase.Collapse = true;
            this.colpan_nvs_inst_CPhase.Controls.Add(this.groupBox8);
            this.colpan_nvs_inst_CPhase.Controls.Add(this.groupBox7);
            this.colpan_nvs_inst_CPhase.Dock = System.Windows.Forms.DockStyle.Top;
            this.colpan_nvs_inst_CPhase.ExpandedHeight = 170;
            this.colpan_nvs_inst_CPhase.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_nvs_inst_CPhase.HeaderText = "PHASE C";
            this.colpan_nvs_inst_CPhase.HeaderTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.colpan_nvs_inst_CPhase.Location = new System.Drawing.Point(0, 236);
            this.colpan_nvs_inst_CPhase.Name = "colpan_nvs_inst_CPhase";
            this.colpan_nvs_inst_CPhase.Size = new System.Drawing.Size(582, 33);
            this.colpan_nvs_inst_CPhase.TabIndex = 3;
            this.colpan_nvs_inst_CPhase.CollapseChanged += new OVT.CustomControls.CollapseChangedEventHandler(this.ColpanCollapseChanged);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label50);
            this.groupBox8.Controls.Add(this.label51);
            this.groupBox8.Controls.Add(this.label52);
            this.groupBox8.Controls.Add(this.label53);
            this.groupBox8.Controls.Add(this.tb_volt_CN);
            this.groupBox8.Controls.Add(this.label54);
            this.groupBox8.Controls.Add(this.label55);
            this.groupBox8.Controls.Add(this.label56);
            this.groupBox8.Controls.Add(this.tb_current_C);
            this.groupBox8.Controls.Add(this.label57);
            this.groupBox8.Controls.Add(this.tb_volt_CB);
            this.groupBox8.Controls.Add(this.tb_volt_CA);
            this.groupBox8.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox8.Location = new System.Drawing.Point(4, 26);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(275, 139);
            this.groupBox8.TabIndex = 0;
            this.groupBox8.TabStop = false;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label50.Location = new System.Drawing.Point(240, 103);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(17, 15);
            this.label50.TabIndex = 24;
            this.label50.Text = "A";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label51.Location = new System.Drawing.Point(240, 76);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(16, 15);
            this.label51.TabIndex = 23;
            this.label51.Text = "V";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label52.Location = new System.Drawing.Point(240, 49);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(16, 15);
            this.label52.TabIndex = 22;
            this.label52.Text = "V";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label53.Location = new System.Drawing.Point(240, 22);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(16, 15);
            this.label53.TabIndex = 21;
            this.label53.Text = "V";
            // 
            // tb_volt_CN
            // 
            this.tb_volt_CN.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_volt_CN.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_volt_CN.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_volt_CN.Location = new System.Drawing.Point(155, 19);
            this.tb_volt_CN.Name = "tb_volt_CN";
            this.tb_volt_CN.ReadOnly = true;
            this.tb_volt_CN.Size = new System.Drawing.Size(80, 21);
            this.tb_volt_CN.TabIndex = 0;
            this.tb_volt_CN.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label54
            // 
            this.label54.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label54.Location = new System.Drawing.Point(6, 49);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(145, 18);
            this.label54.TabIndex = 8;
            this.label54.Text = "Voltage B-C:";
            this.label54.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label55
            // 
            this.label55.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label55.Location = new System.Drawing.Point(6, 103);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(145, 18);
            this.label55.TabIndex = 19;
            this.label55.Text = "Current:";
            this.label55.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label56
            // 
            this.label56.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label56.Location = new System.Drawing.Point(6, 22);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(145, 18);
            this.label56.TabIndex = 15;
            this.label56.Text = "Voltage C-N:";
            this.label56.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tb_current_C
            // 
            this.tb_current_C.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_current_C.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_current_C.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_current_C.Location = new System.Drawing.Point(155, 100);
            this.tb_current_C.Name = "tb_current_C";
            this.tb_current_C.ReadOnly = true;
            this.tb_current_C.Size = new System.Drawing.Size(80, 21);
            this.tb_current_C.TabIndex = 3;
            this.tb_current_C.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label57
            // 
            this.label57.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label57.Location = new System.Drawing.Point(6, 76);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(145, 18);
            this.label57.TabIndex = 16;
            this.label57.Text = "Voltage A-C:";
            this.label57.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tb_volt_CB
            // 
            this.tb_volt_CB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_volt_CB.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_volt_CB.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_volt_CB.Location = new System.Drawing.Point(155, 46);
            this.tb_volt_CB.Name = "tb_volt_CB";
            this.tb_volt_CB.ReadOnly = true;
            this.tb_volt_CB.Size = new System.Drawing.Size(80, 21);
            this.tb_volt_CB.TabIndex = 1;
            this.tb_volt_CB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_volt_CA
            // 
            this.tb_volt_CA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_volt_CA.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_volt_CA.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_volt_CA.Location = new System.Drawing.Point(155, 73);
            this.tb_volt_CA.Name = "tb_volt_CA";
            this.tb_volt_CA.ReadOnly = true;
            this.tb_volt_CA.Size = new System.Drawing.Size(80, 21);
            this.tb_volt_CA.TabIndex = 2;
            this.tb_volt_CA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label218);
            this.groupBox7.Controls.Add(this.tb_PF_C);
            this.groupBox7.Controls.Add(this.label44);
            this.groupBox7.Controls.Add(this.label45);
            this.groupBox7.Controls.Add(this.label46);
            this.groupBox7.Controls.Add(this.tb_Inst_RealPower_C);
            this.groupBox7.Controls.Add(this.label47);
            this.groupBox7.Controls.Add(this.label48);
            this.groupBox7.Controls.Add(this.label49);
            this.groupBox7.Controls.Add(this.tb_Inst_ReactPower_C);
            this.groupBox7.Controls.Add(this.tb_Inst_ApparentPower_C);
            this.groupBox7.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox7.Location = new System.Drawing.Point(285, 26);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(275, 139);
            this.groupBox7.TabIndex = 1;
            this.groupBox7.TabStop = false;
            // 
            // label218
            // 
            this.label218.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label218.Location = new System.Drawing.Point(6, 103);
            this.label218.Name = "label218";
            this.label218.Size = new System.Drawing.Size(125, 18);
            this.label218.TabIndex = 30;
            this.label218.Text = "Power Factor:";
            this.label218.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tb_PF_C
            // 
            this.tb_PF_C.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_PF_C.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_PF_C.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_PF_C.Location = new System.Drawing.Point(135, 100);
            this.tb_PF_C.Name = "tb_PF_C";
            this.tb_PF_C.ReadOnly = true;
            this.tb_PF_C.Size = new System.Drawing.Size(80, 21);
            this.tb_PF_C.TabIndex = 3;
            this.tb_PF_C.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.Location = new System.Drawing.Point(220, 76);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(34, 15);
            this.label44.TabIndex = 27;
            this.label44.Text = "kVA";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.Location = new System.Drawing.Point(220, 49);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(43, 15);
            this.label45.TabIndex = 26;
            this.label45.Text = "kVAR";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label46.Location = new System.Drawing.Point(220, 22);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(27, 15);
            this.label46.TabIndex = 25;
            this.label46.Text = "kW";
            // 
            // tb_Inst_RealPower_C
            // 
            this.tb_Inst_RealPower_C.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_Inst_RealPower_C.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_Inst_RealPower_C.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_Inst_RealPower_C.Location = new System.Drawing.Point(135, 19);
            this.tb_Inst_RealPower_C.Name = "tb_Inst_RealPower_C";
            this.tb_Inst_RealPower_C.ReadOnly = true;
            this.tb_Inst_RealPower_C.Size = new System.Drawing.Size(80, 21);
            this.tb_Inst_RealPower_C.TabIndex = 0;
            this.tb_Inst_RealPower_C.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label47
            // 
            this.label47.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label47.Location = new System.Drawing.Point(6, 49);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(125, 18);
            this.label47.TabIndex = 8;
            this.label47.Text = "React Power:";
            this.label47.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label48
            // 
            this.label48.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label48.Location = new System.Drawing.Point(6, 22);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(125, 18);
            this.label48.TabIndex = 15;
            this.label48.Text = "Real Power:";
            this.label48.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label49
            // 
            this.label49.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label49.Location = new System.Drawing.Point(6, 76);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(125, 18);
            this.label49.TabIndex = 16;
            this.label49.Text = "App Power:";
            this.label49.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tb_Inst_ReactPower_C
            // 
            this.tb_Inst_ReactPower_C.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_Inst_ReactPower_C.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_Inst_ReactPower_C.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_Inst_ReactPower_C.Location = new System.Drawing.Point(135, 46);
            this.tb_Inst_ReactPower_C.Name = "tb_Inst_ReactPower_C";
            this.tb_Inst_ReactPower_C.ReadOnly = true;
            this.tb_Inst_ReactPower_C.Size = new System.Drawing.Size(80, 21);
            this.tb_Inst_ReactPower_C.TabIndex = 1;
            this.tb_Inst_ReactPower_C.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_Inst_ApparentPower_C
            // 
            this.tb_Inst_ApparentPower_C.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_Inst_ApparentPower_C.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_Inst_ApparentPower_C.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_Inst_ApparentPower_C.Location = new System.Drawing.Point(135, 73);
            this.tb_Inst_ApparentPower_C.Name = "tb_Inst_ApparentPower_C";
            this.tb_Inst_ApparentPower_C.ReadOnly = true;
            this.tb_Inst_ApparentPower_C.Size = new System.Drawing.Size(80, 21);
            this.tb_Inst_ApparentPower_C.TabIndex = 2;
            this.tb_Inst_ApparentPower_C.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // colpan_nvs_inst_BPhase
            // 
            this.colpan_nvs_inst_BPhase.BackColor = System.Drawing.Color.Transparent;
            this.colpan_nvs_inst_BPhase.Collapse = true;
            this.colpan_nvs_inst_BPhase.Controls.Add(this.groupBox6);
            this.colpan_nvs_inst_BPhase.Controls.Add(this.groupBox5);
            this.colpan_nvs_inst_BPhase.Dock = System.Windows.Forms.DockStyle.Top;
            this.colpan_nvs_inst_BPhase.ExpandedHeight = 169;
            this.colpan_nvs_inst_BPhase.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_nvs_inst_BPhase.HeaderText = "PHASE B";
            this.colpan_nvs_inst_BPhase.HeaderTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.colpan_nvs_inst_BPhase.Location = new System.Drawing.Point(0, 203);
            this.colpan_nvs_inst_BPhase.Name = "colpan_nvs_inst_BPhase";
            this.colpan_nvs_inst_BPhase.Size = new System.Drawing.Size(582, 33);
            this.colpan_nvs_inst_BPhase.TabIndex = 2;
            this.colpan_nvs_inst_BPhase.CollapseChanged += new OVT.CustomControls.CollapseChangedEventHandler(this.ColpanCollapseChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label36);
            this.groupBox6.Controls.Add(this.label37);
            this.groupBox6.Controls.Add(this.label38);
            this.groupBox6.Controls.Add(this.label39);
            this.groupBox6.Controls.Add(this.tb_volt_BN);
            this.groupBox6.Controls.Add(this.label40);
            this.groupBox6.Controls.Add(this.label41);
            this.groupBox6.Controls.Add(this.label42);
            this.groupBox6.Controls.Add(this.tb_current_B);
            this.groupBox6.Controls.Add(this.label43);
            this.groupBox6.Controls.Add(this.tb_volt_BA);
            this.groupBox6.Controls.Add(this.tb_volt_BC);
            this.groupBox6.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox6.Location = new System.Drawing.Point(4, 26);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(275, 139);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.Location = new System.Drawing.Point(240, 103);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(17, 15);
            this.label36.TabIndex = 24;
            this.label36.Text = "A";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.Location = new System.Drawing.Point(240, 76);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(16, 15);
            this.label37.TabIndex = 23;
            this.label37.Text = "V";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label38.Location = new System.Drawing.Point(240, 49);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(16, 15);
            this.label38.TabIndex = 22;
            this.label38.Text = "V";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label39.Location = new System.Drawing.Point(240, 22);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(16, 15);
            this.label39.TabIndex = 21;
            this.label39.Text = "V";
            // 
            // tb_volt_BN
            // 
            this.tb_volt_BN.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_volt_BN.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_volt_BN.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_volt_BN.Location = new System.Drawing.Point(155, 19);
            this.tb_volt_BN.Name = "tb_volt_BN";
            this.tb_volt_BN.ReadOnly = true;
            this.tb_volt_BN.Size = new System.Drawing.Size(80, 21);
            this.tb_volt_BN.TabIndex = 0;
            this.tb_volt_BN.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label40
            // 
            this.label40.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.Location = new System.Drawing.Point(6, 49);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(145, 18);
            this.label40.TabIndex = 8;
            this.label40.Text = "Voltage A-B:";
            this.label40.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label41
            // 
            this.label41.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label41.Location = new System.Drawing.Point(6, 103);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(145, 18);
            this.label41.TabIndex = 19;
            this.label41.Text = "Current:";
            this.label41.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label42
            // 
            this.label42.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label42.Location = new System.Drawing.Point(6, 22);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(145, 18);
            this.label42.TabIndex = 15;
            this.label42.Text = "Voltage B-N:";
            this.label42.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tb_current_B
            // 
            this.tb_current_B.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_current_B.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_current_B.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_current_B.Location = new System.Drawing.Point(155, 100);
            this.tb_current_B.Name = "tb_current_B";
            this.tb_current_B.ReadOnly = true;
            this.tb_current_B.Size = new System.Drawing.Size(80, 21);
            this.tb_current_B.TabIndex = 3;
            this.tb_current_B.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label43
            // 
            this.label43.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.Location = new System.Drawing.Point(6, 76);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(145, 18);
            this.label43.TabIndex = 16;
            this.label43.Text = "Voltage B-C:";
            this.label43.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tb_volt_BA
            // 
            this.tb_volt_BA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_volt_BA.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_volt_BA.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_volt_BA.Location = new System.Drawing.Point(155, 46);
            this.tb_volt_BA.Name = "tb_volt_BA";
            this.tb_volt_BA.ReadOnly = true;
            this.tb_volt_BA.Size = new System.Drawing.Size(80, 21);
            this.tb_volt_BA.TabIndex = 1;
            this.tb_volt_BA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_volt_BC
            // 
            this.tb_volt_BC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_volt_BC.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_volt_BC.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_volt_BC.Location = new System.Drawing.Point(155, 73);
            this.tb_volt_BC.Name = "tb_volt_BC";
            this.tb_volt_BC.ReadOnly = true;
            this.tb_volt_BC.Size = new System.Drawing.Size(80, 21);
            this.tb_volt_BC.TabIndex = 2;
            this.tb_volt_BC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label217);
            this.groupBox5.Controls.Add(this.tb_PF_B);
            this.groupBox5.Controls.Add(this.label19);
            this.groupBox5.Controls.Add(this.label31);
            this.groupBox5.Controls.Add(this.label32);
            this.groupBox5.Controls.Add(this.tb_Inst_RealPower_B);
            this.groupBox5.Controls.Add(this.label33);
            this.groupBox5.Controls.Add(this.label34);
            this.groupBox5.Controls.Add(this.label35);
            this.groupBox5.Controls.Add(this.tb_Inst_ReactPower_B);
            this.groupBox5.Controls.Add(this.tb_Inst_ApparentPower_B);
            this.groupBox5.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox5.Location = new System.Drawing.Point(285, 26);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(275, 139);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            // 
            // label217
            // 
            this.label217.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label217.Location = new System.Drawing.Point(6, 103);
            this.label217.Name = "label217";
            this.label217.Size = new System.Drawing.Size(125, 18);
            this.label217.TabIndex = 30;
            this.label217.Text = "Power Factor:";
            this.label217.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tb_PF_B
            // 
            this.tb_PF_B.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_PF_B.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_PF_B.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_PF_B.Location = new System.Drawing.Point(135, 100);
            this.tb_PF_B.Name = "tb_PF_B";
            this.tb_PF_B.ReadOnly = true;
            this.tb_PF_B.Size = new System.Drawing.Size(80, 21);
            this.tb_PF_B.TabIndex = 3;
            this.tb_PF_B.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(220, 76);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(34, 15);
            this.label19.TabIndex = 27;
            this.label19.Text = "kVA";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new System.Drawing.Point(220, 49);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(43, 15);
            this.label31.TabIndex = 26;
            this.label31.Text = "kVAR";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.Location = new System.Drawing.Point(220, 22);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(27, 15);
            this.label32.TabIndex = 25;
            this.label32.Text = "kW";
            // 
            // tb_Inst_RealPower_B
            // 
            this.tb_Inst_RealPower_B.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_Inst_RealPower_B.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_Inst_RealPower_B.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_Inst_RealPower_B.Location = new System.Drawing.Point(135, 19);
            this.tb_Inst_RealPower_B.Name = "tb_Inst_RealPower_B";
            this.tb_Inst_RealPower_B.ReadOnly = true;
            this.tb_Inst_RealPower_B.Size = new System.Drawing.Size(80, 21);
            this.tb_Inst_RealPower_B.TabIndex = 0;
            this.tb_Inst_RealPower_B.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label33
            // 
            this.label33.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.Location = new System.Drawing.Point(6, 49);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(125, 18);
            this.label33.TabIndex = 8;
            this.label33.Text = "React Power:";
            this.label33.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label34
            // 
            this.label34.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.Location = new System.Drawing.Point(6, 22);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(125, 18);
            this.label34.TabIndex = 15;
            this.label34.Text = "Real Power:";
            this.label34.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label35
            // 
            this.label35.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label35.Location = new System.Drawing.Point(6, 76);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(125, 18);
            this.label35.TabIndex = 16;
            this.label35.Text = "App Power:";
            this.label35.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tb_Inst_ReactPower_B
            // 
            this.tb_Inst_ReactPower_B.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_Inst_ReactPower_B.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_Inst_ReactPower_B.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_Inst_ReactPower_B.Location = new System.Drawing.Point(135, 46);
            this.tb_Inst_ReactPower_B.Name = "tb_Inst_ReactPower_B";
            this.tb_Inst_ReactPower_B.ReadOnly = true;
            this.tb_Inst_ReactPower_B.Size = new System.Drawing.Size(80, 21);
            this.tb_Inst_ReactPower_B.TabIndex = 1;
            this.tb_Inst_ReactPower_B.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_Inst_ApparentPower_B
            // 
            this.tb_Inst_ApparentPower_B.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_Inst_ApparentPower_B.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_Inst_ApparentPower_B.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_Inst_ApparentPower_B.Location = new System.Drawing.Point(135, 73);
            this.tb_Inst_ApparentPower_B.Name = "tb_Inst_ApparentPower_B";
            this.tb_Inst_ApparentPower_B.ReadOnly = true;
            this.tb_Inst_ApparentPower_B.Size = new System.Drawing.Size(80, 21);
            this.tb_Inst_ApparentPower_B.TabIndex = 2;
            this.tb_Inst_ApparentPower_B.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // colpan_nvs_inst_APhase
            // 
            this.colpan_nvs_inst_APhase.BackColor = System.Drawing.Color.Transparent;
            this.colpan_nvs_inst_APhase.Collapse = true;
            this.colpan_nvs_inst_APhase.Controls.Add(this.groupBox4);
            this.colpan_nvs_inst_APhase.Controls.Add(this.groupBox3);
            this.colpan_nvs_inst_APhase.Dock = System.Windows.Forms.DockStyle.Top;
            this.colpan_nvs_inst_APhase.ExpandedHeight = 170;
            this.colpan_nvs_inst_APhase.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_nvs_inst_APhase.HeaderText = "PHASE A";
            this.colpan_nvs_inst_APhase.HeaderTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.colpan_nvs_inst_APhase.Location = new System.Drawing.Point(0, 170);
            this.colpan_nvs_inst_APhase.Name = "colpan_nvs_inst_APhase";
            this.colpan_nvs_inst_APhase.Size = new System.Drawing.Size(582, 33);
            this.colpan_nvs_inst_APhase.TabIndex = 1;
            this.colpan_nvs_inst_APhase.CollapseChanged += new OVT.CustomControls.CollapseChangedEventHandler(this.ColpanCollapseChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.label26);
            this.groupBox4.Controls.Add(this.tb_volt_AN);
            this.groupBox4.Controls.Add(this.label27);
            this.groupBox4.Controls.Add(this.label28);
            this.groupBox4.Controls.Add(this.label29);
            this.groupBox4.Controls.Add(this.tb_current_A);
            this.groupBox4.Controls.Add(this.label30);
            this.groupBox4.Controls.Add(this.tb_volt_AB);
            this.groupBox4.Controls.Add(this.tb_volt_AC);
            this.groupBox4.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(4, 26);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(275, 139);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(240, 103);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(17, 15);
            this.label23.TabIndex = 24;
            this.label23.Text = "A";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(240, 76);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(16, 15);
            this.label24.TabIndex = 23;
            this.label24.Text = "V";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(240, 49);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(16, 15);
            this.label25.TabIndex = 22;
            this.label25.Text = "V";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new System.Drawing.Point(240, 22);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(16, 15);
            this.label26.TabIndex = 21;
            this.label26.Text = "V";
            // 
            // tb_volt_AN
            // 
            this.tb_volt_AN.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_volt_AN.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_volt_AN.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_volt_AN.Location = new System.Drawing.Point(155, 19);
            this.tb_volt_AN.Name = "tb_volt_AN";
            this.tb_volt_AN.ReadOnly = true;
            this.tb_volt_AN.Size = new System.Drawing.Size(80, 21);
            this.tb_volt_AN.TabIndex = 0;
            this.tb_volt_AN.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label27
            // 
            this.label27.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(6, 49);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(145, 18);
            this.label27.TabIndex = 8;
            this.label27.Text = "Voltage A-B:";
            this.label27.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label28
            // 
            this.label28.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.Location = new System.Drawing.Point(6, 103);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(145, 18);
            this.label28.TabIndex = 19;
            this.label28.Text = "Current:";
            this.label28.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label29
            // 
            this.label29.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.Location = new System.Drawing.Point(6, 22);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(145, 18);
            this.label29.TabIndex = 15;
            this.label29.Text = "Voltage A-N:";
            this.label29.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tb_current_A
            // 
            this.tb_current_A.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_current_A.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_current_A.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_current_A.Location = new System.Drawing.Point(155, 100);
            this.tb_current_A.Name = "tb_current_A";
            this.tb_current_A.ReadOnly = true;
            this.tb_current_A.Size = new System.Drawing.Size(80, 21);
            this.tb_current_A.TabIndex = 3;
            this.tb_current_A.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label30
            // 
            this.label30.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.Location = new System.Drawing.Point(6, 76);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(145, 18);
            this.label30.TabIndex = 16;
            this.label30.Text = "Voltage A-C:";
            this.label30.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tb_volt_AB
            // 
            this.tb_volt_AB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_volt_AB.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_volt_AB.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_volt_AB.Location = new System.Drawing.Point(155, 46);
            this.tb_volt_AB.Name = "tb_volt_AB";
            this.tb_volt_AB.ReadOnly = true;
            this.tb_volt_AB.Size = new System.Drawing.Size(80, 21);
            this.tb_volt_AB.TabIndex = 1;
            this.tb_volt_AB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_volt_AC
            // 
            this.tb_volt_AC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_volt_AC.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_volt_AC.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_volt_AC.Location = new System.Drawing.Point(155, 73);
            this.tb_volt_AC.Name = "tb_volt_AC";
            this.tb_volt_AC.ReadOnly = true;
            this.tb_volt_AC.Size = new System.Drawing.Size(80, 21);
            this.tb_volt_AC.TabIndex = 2;
            this.tb_volt_AC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label216);
            this.groupBox3.Controls.Add(this.tb_PF_A);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.tb_Inst_RealPower_A);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.tb_Inst_ReactPower_A);
            this.groupBox3.Controls.Add(this.tb_Inst_ApparentPower_A);
            this.groupBox3.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(285, 26);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(275, 139);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            // 
            // label216
            // 
            this.label216.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label216.Location = new System.Drawing.Point(6, 103);
            this.label216.Name = "label216";
            this.label216.Size = new System.Drawing.Size(125, 18);
            this.label216.TabIndex = 28;
            this.label216.Text = "Power Factor:";
            this.label216.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tb_PF_A
            // 
            this.tb_PF_A.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_PF_A.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_PF_A.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_PF_A.Location = new System.Drawing.Point(135, 100);
            this.tb_PF_A.Name = "tb_PF_A";
            this.tb_PF_A.ReadOnly = true;
            this.tb_PF_A.Size = new System.Drawing.Size(80, 21);
            this.tb_PF_A.TabIndex = 3;
            this.tb_PF_A.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(220, 76);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(34, 15);
            this.label13.TabIndex = 27;
            this.label13.Text = "kVA";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(220, 49);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(43, 15);
            this.label17.TabIndex = 26;
            this.label17.Text = "kVAR";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(220, 22);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(27, 15);
            this.label18.TabIndex = 25;
            this.label18.Text = "kW";
            // 
            // tb_Inst_RealPower_A
            // 
            this.tb_Inst_RealPower_A.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_Inst_RealPower_A.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_Inst_RealPower_A.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_Inst_RealPower_A.Location = new System.Drawing.Point(135, 19);
            this.tb_Inst_RealPower_A.Name = "tb_Inst_RealPower_A";
            this.tb_Inst_RealPower_A.ReadOnly = true;
            this.tb_Inst_RealPower_A.Size = new System.Drawing.Size(80, 21);
            this.tb_Inst_RealPower_A.TabIndex = 0;
            this.tb_Inst_RealPower_A.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(6, 49);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(125, 18);
            this.label20.TabIndex = 8;
            this.label20.Text = "React Power:";
            this.label20.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label21
            // 
            this.label21.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(6, 22);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(125, 18);
            this.label21.TabIndex = 15;
            this.label21.Text = "Real Power:";
            this.label21.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label22
            // 
            this.label22.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(6, 76);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(125, 18);
            this.label22.TabIndex = 16;
            this.label22.Text = "App Power:";
            this.label22.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tb_Inst_ReactPower_A
            // 
            this.tb_Inst_ReactPower_A.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_Inst_ReactPower_A.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_Inst_ReactPower_A.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_Inst_ReactPower_A.Location = new System.Drawing.Point(135, 46);
            this.tb_Inst_ReactPower_A.Name = "tb_Inst_ReactPower_A";
            this.tb_Inst_ReactPower_A.ReadOnly = true;
            this.tb_Inst_ReactPower_A.Size = new System.Drawing.Size(80, 21);
            this.tb_Inst_ReactPower_A.TabIndex = 1;
            this.tb_Inst_ReactPower_A.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_Inst_ApparentPower_A
            // 
            this.tb_Inst_ApparentPower_A.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_Inst_ApparentPower_A.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_Inst_ApparentPower_A.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_Inst_ApparentPower_A.Location = new System.Drawing.Point(135, 73);
            this.tb_Inst_ApparentPower_A.Name = "tb_Inst_ApparentPower_A";
            this.tb_Inst_ApparentPower_A.ReadOnly = true;
            this.tb_Inst_ApparentPower_A.Size = new System.Drawing.Size(80, 21);
            this.tb_Inst_ApparentPower_A.TabIndex = 2;
            this.tb_Inst_ApparentPower_A.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // colpan_nvs_inst_3Phase
            // 
            this.colpan_nvs_inst_3Phase.BackColor = System.Drawing.Color.Transparent;
            this.colpan_nvs_inst_3Phase.Controls.Add(this.groupBox1);
            this.colpan_nvs_inst_3Phase.Controls.Add(this.groupBox2);
            this.colpan_nvs_inst_3Phase.Dock = System.Windows.Forms.DockStyle.Top;
            this.colpan_nvs_inst_3Phase.ExpandedHeight = 170;
            this.colpan_nvs_inst_3Phase.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colpan_nvs_inst_3Phase.HeaderText = "3 PHASE";
            this.colpan_nvs_inst_3Phase.HeaderTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.colpan_nvs_inst_3Phase.Location = new System.Drawing.Point(0, 0);
            this.colpan_nvs_inst_3Phase.Name = "colpan_nvs_inst_3Phase";
            this.colpan_nvs_inst_3Phase.Size = new System.Drawing.Size(582, 170);
            this.colpan_nvs_inst_3Phase.TabIndex = 0;
            this.colpan_nvs_inst_3Phase.CollapseChanged += new OVT.CustomControls.CollapseChangedEventHandler(this.ColpanCollapseChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.tb_Avg_LNVoltage);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.tb_Freq);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tb_Avg_LLVoltage);
            this.groupBox1.Controls.Add(this.tb_Avg_Current);
            this.groupBox1.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(4, 26);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(275, 139);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.label12.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(240, 103);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(25, 15);
            this.label12.TabIndex = 24;
            this.label12.Text = "Hz";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.label11.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(240, 76);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(17, 15);
            this.label11.TabIndex = 23;
            this.label11.Text = "A";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.label10.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(240, 49);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(16, 15);
            this.label10.TabIndex = 22;
            this.label10.Text = "V";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.label9.Font = new System.Drawing.Font("Lucida Bright", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(240, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(16, 15);
            this.label9.TabIndex = 21;
            this.label9.Text = "V";
            // 
            // tb_Avg_LNVoltage
            // 
            this.tb_Avg_LNVoltage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_Avg_LNVoltage.Font = new System.Drawing.Font("Verdana", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_Avg_LNVoltage.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_Avg_LNVoltage.Location = new System.Drawing.Point(155, 19);
            this.tb_Avg_LNVoltage.Margin = new System.Windows.Forms.Padding(2);
            this.tb_Avg_LNVoltage.Name = "tb_Avg_LNVoltage";
            this.tb_Avg_LNVoltage.ReadOnly = true;
            this.tb_Avg_LNVoltage.Size = new System.Drawing.Size(80, 21);
            this.tb_Avg_LNVoltage.TabIndex = 0;
        }

        #endregion
    }
}
