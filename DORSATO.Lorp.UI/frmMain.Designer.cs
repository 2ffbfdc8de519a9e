namespace DORSATO.Lorp.UI
{
    partial class frmMain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.btnSetTargetFolder = new System.Windows.Forms.Button();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.btnStartCrawl = new System.Windows.Forms.Button();
            this.numReplayNumber = new System.Windows.Forms.NumericUpDown();
            this.btnShowCrawlSummary = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnShowDebugInfo = new System.Windows.Forms.Button();
            this.btnShowAsDataGrid = new System.Windows.Forms.Button();
            this.btnVehiclePerformance = new System.Windows.Forms.Button();
            this.txtReplayNameFilter = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ckbxUseDateFilter = new System.Windows.Forms.CheckBox();
            this.dtReplayDateFilter = new System.Windows.Forms.DateTimePicker();
            this.btnSettings = new System.Windows.Forms.Button();
            this.cmbTargetFolder = new System.Windows.Forms.ComboBox();
            this.btnOpenFolder = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numReplayNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.SelectedPath = "C:\\WoT\\Adrians replay parser";
            this.folderBrowserDialog1.ShowNewFolderButton = false;
            // 
            // btnSetTargetFolder
            // 
            this.btnSetTargetFolder.Location = new System.Drawing.Point(733, 10);
            this.btnSetTargetFolder.Name = "btnSetTargetFolder";
            this.btnSetTargetFolder.Size = new System.Drawing.Size(41, 25);
            this.btnSetTargetFolder.TabIndex = 1;
            this.btnSetTargetFolder.Text = "...";
            this.btnSetTargetFolder.UseVisualStyleBackColor = true;
            this.btnSetTargetFolder.Click += new System.EventHandler(this.btnSetTargetFolder_Click);
            // 
            // txtInfo
            // 
            this.txtInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtInfo.Location = new System.Drawing.Point(0, 189);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtInfo.Size = new System.Drawing.Size(950, 293);
            this.txtInfo.TabIndex = 2;
            // 
            // btnStartCrawl
            // 
            this.btnStartCrawl.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartCrawl.Location = new System.Drawing.Point(733, 46);
            this.btnStartCrawl.Name = "btnStartCrawl";
            this.btnStartCrawl.Size = new System.Drawing.Size(124, 60);
            this.btnStartCrawl.TabIndex = 3;
            this.btnStartCrawl.Text = "Start Crawl";
            this.btnStartCrawl.UseVisualStyleBackColor = true;
            this.btnStartCrawl.Click += new System.EventHandler(this.btnStartCrawl_Click);
            // 
            // numReplayNumber
            // 
            this.numReplayNumber.Font = new System.Drawing.Font("Calibri", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numReplayNumber.Location = new System.Drawing.Point(190, 150);
            this.numReplayNumber.Name = "numReplayNumber";
            this.numReplayNumber.Size = new System.Drawing.Size(108, 33);
            this.numReplayNumber.TabIndex = 6;
            this.numReplayNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btnShowCrawlSummary
            // 
            this.btnShowCrawlSummary.Location = new System.Drawing.Point(15, 149);
            this.btnShowCrawlSummary.Name = "btnShowCrawlSummary";
            this.btnShowCrawlSummary.Size = new System.Drawing.Size(142, 34);
            this.btnShowCrawlSummary.TabIndex = 7;
            this.btnShowCrawlSummary.Text = "Show Crawl Summary";
            this.btnShowCrawlSummary.UseVisualStyleBackColor = true;
            this.btnShowCrawlSummary.Click += new System.EventHandler(this.btnShowReplayDetail_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblStatus.Location = new System.Drawing.Point(12, 117);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(46, 18);
            this.lblStatus.TabIndex = 9;
            this.lblStatus.Text = "label1";
            // 
            // btnShowDebugInfo
            // 
            this.btnShowDebugInfo.Location = new System.Drawing.Point(304, 149);
            this.btnShowDebugInfo.Name = "btnShowDebugInfo";
            this.btnShowDebugInfo.Size = new System.Drawing.Size(185, 34);
            this.btnShowDebugInfo.TabIndex = 10;
            this.btnShowDebugInfo.Text = "Show Replay Detail (Debug)";
            this.btnShowDebugInfo.UseVisualStyleBackColor = true;
            this.btnShowDebugInfo.Click += new System.EventHandler(this.btnShowDebugInfo_Click);
            // 
            // btnShowAsDataGrid
            // 
            this.btnShowAsDataGrid.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShowAsDataGrid.Location = new System.Drawing.Point(539, 149);
            this.btnShowAsDataGrid.Name = "btnShowAsDataGrid";
            this.btnShowAsDataGrid.Size = new System.Drawing.Size(174, 34);
            this.btnShowAsDataGrid.TabIndex = 11;
            this.btnShowAsDataGrid.Text = "Show in Data Grid";
            this.btnShowAsDataGrid.UseVisualStyleBackColor = true;
            this.btnShowAsDataGrid.Click += new System.EventHandler(this.btnShowAsDataGrid_Click_1);
            // 
            // btnVehiclePerformance
            // 
            this.btnVehiclePerformance.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVehiclePerformance.Location = new System.Drawing.Point(719, 150);
            this.btnVehiclePerformance.Name = "btnVehiclePerformance";
            this.btnVehiclePerformance.Size = new System.Drawing.Size(174, 33);
            this.btnVehiclePerformance.TabIndex = 13;
            this.btnVehiclePerformance.Text = "Vehicle Performance";
            this.btnVehiclePerformance.UseVisualStyleBackColor = true;
            this.btnVehiclePerformance.Click += new System.EventHandler(this.btnVehiclePerformance_Click);
            // 
            // txtReplayNameFilter
            // 
            this.txtReplayNameFilter.Location = new System.Drawing.Point(422, 83);
            this.txtReplayNameFilter.Name = "txtReplayNameFilter";
            this.txtReplayNameFilter.Size = new System.Drawing.Size(291, 23);
            this.txtReplayNameFilter.TabIndex = 14;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 15);
            this.label1.TabIndex = 15;
            this.label1.Text = "Replay Folder:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(279, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 15);
            this.label2.TabIndex = 16;
            this.label2.Text = "Or filter by filename:";
            // 
            // ckbxUseDateFilter
            // 
            this.ckbxUseDateFilter.AutoSize = true;
            this.ckbxUseDateFilter.Location = new System.Drawing.Point(107, 46);
            this.ckbxUseDateFilter.Name = "ckbxUseDateFilter";
            this.ckbxUseDateFilter.Size = new System.Drawing.Size(291, 19);
            this.ckbxUseDateFilter.TabIndex = 17;
            this.ckbxUseDateFilter.Text = "Only process replays created on/after this date: ";
            this.ckbxUseDateFilter.UseVisualStyleBackColor = true;
            this.ckbxUseDateFilter.CheckedChanged += new System.EventHandler(this.ckbxUseDateFilter_CheckedChanged);
            // 
            // dtReplayDateFilter
            // 
            this.dtReplayDateFilter.Location = new System.Drawing.Point(422, 46);
            this.dtReplayDateFilter.Name = "dtReplayDateFilter";
            this.dtReplayDateFilter.Size = new System.Drawing.Size(291, 23);
            this.dtReplayDateFilter.TabIndex = 18;
            // 
            // btnSettings
            // 
            this.btnSettings.Location = new System.Drawing.Point(869, 6);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(69, 28);
            this.btnSettings.TabIndex = 19;
            this.btnSettings.Text = "Settings";
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // cmbTargetFolder
            // 
            this.cmbTargetFolder.FormattingEnabled = true;
            this.cmbTargetFolder.Location = new System.Drawing.Point(107, 11);
            this.cmbTargetFolder.Name = "cmbTargetFolder";
            this.cmbTargetFolder.Size = new System.Drawing.Size(606, 23);
            this.cmbTargetFolder.TabIndex = 20;
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.Location = new System.Drawing.Point(780, 10);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(45, 25);
            this.btnOpenFolder.TabIndex = 21;
            this.btnOpenFolder.Text = "Open";
            this.btnOpenFolder.UseVisualStyleBackColor = true;
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(950, 482);
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.cmbTargetFolder);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.dtReplayDateFilter);
            this.Controls.Add(this.ckbxUseDateFilter);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtReplayNameFilter);
            this.Controls.Add(this.btnVehiclePerformance);
            this.Controls.Add(this.btnShowAsDataGrid);
            this.Controls.Add(this.btnShowDebugInfo);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnShowCrawlSummary);
            this.Controls.Add(this.numReplayNumber);
            this.Controls.Add(this.btnStartCrawl);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.btnSetTargetFolder);
            this.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.Text = "Lorp - v0.3 BETA";
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numReplayNumber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button btnSetTargetFolder;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.Button btnStartCrawl;
        private System.Windows.Forms.NumericUpDown numReplayNumber;
        private System.Windows.Forms.Button btnShowCrawlSummary;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnShowDebugInfo;
        private System.Windows.Forms.Button btnShowAsDataGrid;
        private System.Windows.Forms.Button btnVehiclePerformance;
        private System.Windows.Forms.TextBox txtReplayNameFilter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox ckbxUseDateFilter;
        private System.Windows.Forms.DateTimePicker dtReplayDateFilter;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.ComboBox cmbTargetFolder;
        private System.Windows.Forms.Button btnOpenFolder;
    }
}
