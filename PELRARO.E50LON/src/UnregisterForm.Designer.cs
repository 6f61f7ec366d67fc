namespace PELRARO.E50LON
{
    partial class UnregisterForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBox_Commands = new System.Windows.Forms.ComboBox();
            this.button_PopulateCommands = new System.Windows.Forms.Button();
            this.label_scope = new System.Windows.Forms.Label();
            this.comboBox_Scope = new System.Windows.Forms.ComboBox();
            this.button_attempt = new System.Windows.Forms.Button();
            this.label_command = new System.Windows.Forms.Label();
            this.tb_UnregisterResults = new System.Windows.Forms.TextBox();
            this.button_exit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboBox_Commands
            // 
            this.comboBox_Commands.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.comboBox_Commands.ForeColor = System.Drawing.Color.MidnightBlue;
            this.comboBox_Commands.FormattingEnabled = true;
            this.comboBox_Commands.Location = new System.Drawing.Point(177, 105);
            this.comboBox_Commands.Margin = new System.Windows.Forms.Padding(2);
            this.comboBox_Commands.Name = "comboBox_Commands";
            this.comboBox_Commands.Size = new System.Drawing.Size(352, 23);
            this.comboBox_Commands.TabIndex = 18;
            // 
            // button_PopulateCommands
            // 
            this.button_PopulateCommands.BackColor = System.Drawing.Color.WhiteSmoke;
            this.button_PopulateCommands.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveCaption;
            this.button_PopulateCommands.FlatAppearance.BorderSize = 0;
            this.button_PopulateCommands.ForeColor = System.Drawing.Color.MidnightBlue;
            this.button_PopulateCommands.Location = new System.Drawing.Point(387, 57);
            this.button_PopulateCommands.Margin = new System.Windows.Forms.Padding(2);
            this.button_PopulateCommands.Name = "button_PopulateCommands";
            this.button_PopulateCommands.Size = new System.Drawing.Size(155, 25);
            this.button_PopulateCommands.TabIndex = 17;
            this.button_PopulateCommands.Text = "Populate From Scope";
            this.button_PopulateCommands.UseVisualStyleBackColor = false;
            this.button_PopulateCommands.Click += new System.EventHandler(this.button_PopulateCommands_Click);
            // 
            // label_scope
            // 
            this.label_scope.AutoSize = true;
            this.label_scope.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label_scope.Location = new System.Drawing.Point(119, 62);
            this.label_scope.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label_scope.Name = "label_scope";
            this.label_scope.Size = new System.Drawing.Size(49, 16);
            this.label_scope.TabIndex = 16;
            this.label_scope.Text = "Scope:";
            // 
            // comboBox_Scope
            // 
            this.comboBox_Scope.AutoCompleteCustomSource.AddRange(new string[] {
            "System",
            "Device Template"});
            this.comboBox_Scope.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.comboBox_Scope.ForeColor = System.Drawing.Color.MidnightBlue;
            this.comboBox_Scope.FormattingEnabled = true;
            this.comboBox_Scope.Items.AddRange(new object[] {
            "System",
            "E50 Device Template"});
            this.comboBox_Scope.Location = new System.Drawing.Point(177, 57);
            this.comboBox_Scope.Margin = new System.Windows.Forms.Padding(2);
            this.comboBox_Scope.MaxDropDownItems = 2;
            this.comboBox_Scope.Name = "comboBox_Scope";
            this.comboBox_Scope.Size = new System.Drawing.Size(206, 23);
            this.comboBox_Scope.TabIndex = 15;
            // 
            // button_attempt
            // 
            this.button_attempt.BackColor = System.Drawing.Color.WhiteSmoke;
            this.button_attempt.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveCaption;
            this.button_attempt.FlatAppearance.BorderSize = 0;
            this.button_attempt.ForeColor = System.Drawing.Color.MidnightBlue;
            this.button_attempt.Location = new System.Drawing.Point(248, 150);
            this.button_attempt.Margin = new System.Windows.Forms.Padding(2);
            this.button_attempt.Name = "button_attempt";
            this.button_attempt.Size = new System.Drawing.Size(116, 27);
            this.button_attempt.TabIndex = 14;
            this.button_attempt.Text = "UNREGISTER";
            this.button_attempt.UseVisualStyleBackColor = false;
            this.button_attempt.Click += new System.EventHandler(this.button_attempt_Click);
            // 
            // label_command
            // 
            this.label_command.AutoSize = true;
            this.label_command.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label_command.Location = new System.Drawing.Point(46, 108);
            this.label_command.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label_command.Name = "label_command";
            this.label_command.Size = new System.Drawing.Size(122, 16);
            this.label_command.TabIndex = 13;
            this.label_command.Text = "Command/Plugin:";
            // 
            // tb_UnregisterResults
            // 
            this.tb_UnregisterResults.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.tb_UnregisterResults.ForeColor = System.Drawing.Color.MidnightBlue;
            this.tb_UnregisterResults.Location = new System.Drawing.Point(60, 205);
            this.tb_UnregisterResults.Margin = new System.Windows.Forms.Padding(2);
            this.tb_UnregisterResults.Multiline = true;
            this.tb_UnregisterResults.Name = "tb_UnregisterResults";
            this.tb_UnregisterResults.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tb_UnregisterResults.Size = new System.Drawing.Size(493, 205);
            this.tb_UnregisterResults.TabIndex = 12;
            // 
            // button_exit
            // 
            this.button_exit.BackColor = System.Drawing.Color.WhiteSmoke;
            this.button_exit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_exit.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveCaption;
            this.button_exit.FlatAppearance.BorderSize = 0;
            this.button_exit.ForeColor = System.Drawing.Color.MidnightBlue;
            this.button_exit.Location = new System.Drawing.Point(520, 428);
            this.button_exit.Margin = new System.Windows.Forms.Padding(2);
            this.button_exit.Name = "button_exit";
            this.button_exit.Size = new System.Drawing.Size(82, 27);
            this.button_exit.TabIndex = 19;
            this.button_exit.Text = "EXIT";
            this.button_exit.UseVisualStyleBackColor = false;
            this.button_exit.Click += new System.EventHandler(this.button_exit_Click);
            // 
            // UnregisterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(185)))), ((int)(((byte)(235)))));
            this.CancelButton = this.button_exit;
            this.ClientSize = new System.Drawing.Size(613, 466);
            this.Controls.Add(this.button_exit);
            this.Controls.Add(this.comboBox_Commands);
            this.Controls.Add(this.button_PopulateCommands);
            this.Controls.Add(this.label_scope);
            this.Controls.Add(this.comboBox_Scope);
            this.Controls.Add(this.button_attempt);
            this.Controls.Add(this.label_command);
            this.Controls.Add(this.tb_UnregisterResults);
            this.Font = new System.Drawing.Font("Cambria", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UnregisterForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "UnregisterForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ComboBox comboBox_Commands;
        private System.Windows.Forms.Button button_PopulateCommands;
        private System.Windows.Forms.Label label_scope;
        private System.Windows.Forms.ComboBox comboBox_Scope;
        private System.Windows.Forms.Button button_attempt;
        private System.Windows.Forms.Label label_command;
        private System.Windows.Forms.TextBox tb_UnregisterResults;
        private System.Windows.Forms.Button button_exit;
    }
}
