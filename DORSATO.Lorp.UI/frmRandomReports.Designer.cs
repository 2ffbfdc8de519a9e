namespace DORSATO.Lorp.UI
{
    partial class frmRandomReports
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRandomReports));
            this.btnSPGandBattleDuration = new System.Windows.Forms.Button();
            this.dgvReportResults = new System.Windows.Forms.DataGridView();
            this.lbBattleType = new System.Windows.Forms.ListBox();
            this.lbMap = new System.Windows.Forms.ListBox();
            this.btnSPGandBattleDurationTierCountMatrix = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReportResults)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSPGandBattleDuration
            // 
            this.btnSPGandBattleDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSPGandBattleDuration.Location = new System.Drawing.Point(922, 35);
            this.btnSPGandBattleDuration.Name = "btnSPGandBattleDuration";
            this.btnSPGandBattleDuration.Size = new System.Drawing.Size(218, 31);
            this.btnSPGandBattleDuration.TabIndex = 0;
            this.btnSPGandBattleDuration.Text = "SPG Influence";
            this.btnSPGandBattleDuration.UseVisualStyleBackColor = true;
            this.btnSPGandBattleDuration.Click += new System.EventHandler(this.btnSPGandBattleDuration_Click);
            // 
            // dgvReportResults
            // 
            this.dgvReportResults.AllowUserToAddRows = false;
            this.dgvReportResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvReportResults.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.dgvReportResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvReportResults.Location = new System.Drawing.Point(12, 192);
            this.dgvReportResults.Name = "dgvReportResults";
            this.dgvReportResults.ReadOnly = true;
            this.dgvReportResults.Size = new System.Drawing.Size(1161, 310);
            this.dgvReportResults.TabIndex = 1;
            this.dgvReportResults.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvReportResults_KeyUp);
            // 
            // lbBattleType
            // 
            this.lbBattleType.FormattingEnabled = true;
            this.lbBattleType.ItemHeight = 15;
            this.lbBattleType.Location = new System.Drawing.Point(12, 2);
            this.lbBattleType.Name = "lbBattleType";
            this.lbBattleType.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbBattleType.Size = new System.Drawing.Size(250, 184);
            this.lbBattleType.TabIndex = 2;
            // 
            // lbMap
            // 
            this.lbMap.FormattingEnabled = true;
            this.lbMap.ItemHeight = 15;
            this.lbMap.Location = new System.Drawing.Point(268, 2);
            this.lbMap.Name = "lbMap";
            this.lbMap.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbMap.Size = new System.Drawing.Size(263, 184);
            this.lbMap.Sorted = true;
            this.lbMap.TabIndex = 19;
            // 
            // btnSPGandBattleDurationTierCountMatrix
            // 
            this.btnSPGandBattleDurationTierCountMatrix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSPGandBattleDurationTierCountMatrix.Location = new System.Drawing.Point(922, 78);
            this.btnSPGandBattleDurationTierCountMatrix.Name = "btnSPGandBattleDurationTierCountMatrix";
            this.btnSPGandBattleDurationTierCountMatrix.Size = new System.Drawing.Size(217, 44);
            this.btnSPGandBattleDurationTierCountMatrix.TabIndex = 20;
            this.btnSPGandBattleDurationTierCountMatrix.Text = "SPG Influence on Average Battle Duration";
            this.btnSPGandBattleDurationTierCountMatrix.UseVisualStyleBackColor = true;
            this.btnSPGandBattleDurationTierCountMatrix.Click += new System.EventHandler(this.btnSPGandBattleDurationTierCountMatrix_Click);
            // 
            // frmRandomReports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1185, 514);
            this.Controls.Add(this.btnSPGandBattleDurationTierCountMatrix);
            this.Controls.Add(this.lbMap);
            this.Controls.Add(this.lbBattleType);
            this.Controls.Add(this.dgvReportResults);
            this.Controls.Add(this.btnSPGandBattleDuration);
            this.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRandomReports";
            this.Text = "Miscellaneous Reports";
            ((System.ComponentModel.ISupportInitialize)(this.dgvReportResults)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSPGandBattleDuration;
        private System.Windows.Forms.DataGridView dgvReportResults;
        private System.Windows.Forms.ListBox lbBattleType;
        private System.Windows.Forms.ListBox lbMap;


        private System.Windows.Forms.Button btnSPGandBattleDurationTierCountMatrix;

    }
}
