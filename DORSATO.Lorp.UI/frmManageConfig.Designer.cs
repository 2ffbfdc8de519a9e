namespace DORSATO.Lorp.UI
{
    partial class frmManageConfig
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
            this.dgvReplayLocations = new System.Windows.Forms.DataGridView();
            this.colReplayFolder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDefault = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.txtVRDfileLocation = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReplayLocations)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvReplayLocations
            // 
            this.dgvReplayLocations.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvReplayLocations.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvReplayLocations.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colReplayFolder,
            this.colDefault});
            this.dgvReplayLocations.Location = new System.Drawing.Point(12, 12);
            this.dgvReplayLocations.Name = "dgvReplayLocations";
            this.dgvReplayLocations.Size = new System.Drawing.Size(560, 180);
            this.dgvReplayLocations.TabIndex = 0;
            // 
            // colReplayFolder
            // 
            this.colReplayFolder.HeaderText = "Replay Folder";
            this.colReplayFolder.Name = "colReplayFolder";
            // 
            // colDefault
            // 
            this.colDefault.HeaderText = "Default";
            this.colDefault.Name = "colDefault";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 205);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Vehicle Reference Data file:";
            // 
            // txtVRDfileLocation
            // 
            this.txtVRDfileLocation.Location = new System.Drawing.Point(180, 202);
            this.txtVRDfileLocation.Name = "txtVRDfileLocation";
            this.txtVRDfileLocation.Size = new System.Drawing.Size(392, 23);
            this.txtVRDfileLocation.TabIndex = 2;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(472, 235);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 30);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frmManageConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 277);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtVRDfileLocation);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvReplayLocations);
            this.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmManageConfig";
            this.Text = "Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmManageConfig_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReplayLocations)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvReplayLocations;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReplayFolder;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colDefault;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtVRDfileLocation;
        private System.Windows.Forms.Button btnSave;
    }
}
