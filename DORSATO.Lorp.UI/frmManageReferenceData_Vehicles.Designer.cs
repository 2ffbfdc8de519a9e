namespace DORSATO.Lorp.UI
{
    partial class frmManageReferenceData_Vehicles
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgvCurrentVRD = new System.Windows.Forms.DataGridView();
            this.dgvNewWN8ExpectedValues = new System.Windows.Forms.DataGridView();
            this.txtSourceVRDFilePath = new System.Windows.Forms.TextBox();
            this.txtSourceWN8ExpectedValuesFilepath = new System.Windows.Forms.TextBox();
            this.btnLoadVRD = new System.Windows.Forms.Button();
            this.btnLoadWN8ExpectedValues = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.btnMatch = new System.Windows.Forms.Button();
            this.dgvFinal = new System.Windows.Forms.DataGridView();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtSaveAsFileName = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tbpgLorpVRD = new System.Windows.Forms.TabPage();
            this.tbpgIDMapping = new System.Windows.Forms.TabPage();
            this.dgvIDMapping = new System.Windows.Forms.DataGridView();
            this.txtMappingFile = new System.Windows.Forms.TextBox();
            this.btnLoadMappingFile = new System.Windows.Forms.Button();
            this.tbPgExpectedValues = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCurrentVRD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNewWN8ExpectedValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFinal)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tbpgLorpVRD.SuspendLayout();
            this.tbpgIDMapping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIDMapping)).BeginInit();
            this.tbPgExpectedValues.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvCurrentVRD
            // 
            this.dgvCurrentVRD.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCurrentVRD.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgvCurrentVRD.Location = new System.Drawing.Point(3, 46);
            this.dgvCurrentVRD.Name = "dgvCurrentVRD";
            this.dgvCurrentVRD.Size = new System.Drawing.Size(1353, 185);
            this.dgvCurrentVRD.TabIndex = 0;
            this.toolTip1.SetToolTip(this.dgvCurrentVRD, "Yellow = not found in WN8 tbl\r\nPink = manual mapping found but empty\r\nLightSteelBlue = match found in tbl\r\ngreen = match found in mapping.");
            // 
            // dgvNewWN8ExpectedValues
            // 
            this.dgvNewWN8ExpectedValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNewWN8ExpectedValues.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgvNewWN8ExpectedValues.Location = new System.Drawing.Point(3, 50);
            this.dgvNewWN8ExpectedValues.Name = "dgvNewWN8ExpectedValues";
            this.dgvNewWN8ExpectedValues.Size = new System.Drawing.Size(1353, 181);
            this.dgvNewWN8ExpectedValues.TabIndex = 1;
            // 
            // txtSourceVRDFilePath
            // 
            this.txtSourceVRDFilePath.Location = new System.Drawing.Point(183, 10);
            this.txtSourceVRDFilePath.Name = "txtSourceVRDFilePath";
            this.txtSourceVRDFilePath.Size = new System.Drawing.Size(1164, 27);
            this.txtSourceVRDFilePath.TabIndex = 2;
            // 
            // txtSourceWN8ExpectedValuesFilepath
            // 
            this.txtSourceWN8ExpectedValuesFilepath.Location = new System.Drawing.Point(183, 13);
            this.txtSourceWN8ExpectedValuesFilepath.Name = "txtSourceWN8ExpectedValuesFilepath";
            this.txtSourceWN8ExpectedValuesFilepath.Size = new System.Drawing.Size(1166, 27);
            this.txtSourceWN8ExpectedValuesFilepath.TabIndex = 3;
            this.txtSourceWN8ExpectedValuesFilepath.Text = "C:\\Data\\WoT\\Lorp Test Replays and Resources\\Resources\\WN8 Expected Values\\expected_tank_values_22.csv";
            this.toolTip1.SetToolTip(this.txtSourceWN8ExpectedValuesFilepath, "Expected format: TankID\teFRAG\teDAMAGE\teSPOT\teDEF\teWIN");
            // 
            // btnLoadVRD
            // 
            this.btnLoadVRD.Location = new System.Drawing.Point(6, 6);
            this.btnLoadVRD.Name = "btnLoadVRD";
            this.btnLoadVRD.Size = new System.Drawing.Size(171, 31);
            this.btnLoadVRD.TabIndex = 4;
            this.btnLoadVRD.Text = "Load VRD";
            this.btnLoadVRD.UseVisualStyleBackColor = true;
            this.btnLoadVRD.Click += new System.EventHandler(this.btnLoadVRD_Click);
            // 
            // btnLoadWN8ExpectedValues
            // 
            this.btnLoadWN8ExpectedValues.Location = new System.Drawing.Point(6, 9);
            this.btnLoadWN8ExpectedValues.Name = "btnLoadWN8ExpectedValues";
            this.btnLoadWN8ExpectedValues.Size = new System.Drawing.Size(171, 31);
            this.btnLoadWN8ExpectedValues.TabIndex = 5;
            this.btnLoadWN8ExpectedValues.Text = "Load WN8 Expected Values";
            this.btnLoadWN8ExpectedValues.UseVisualStyleBackColor = true;
            this.btnLoadWN8ExpectedValues.Click += new System.EventHandler(this.btnLoadWN8ExpectedValues_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.BackColor = System.Drawing.Color.Khaki;
            // 
            // txtInfo
            // 
            this.txtInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.txtInfo.Location = new System.Drawing.Point(1053, 318);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtInfo.Size = new System.Drawing.Size(307, 231);
            this.txtInfo.TabIndex = 7;
            this.toolTip1.SetToolTip(this.txtInfo, "Yellow = not found in WN8 tbl\r\nPink = manual mapping found but empty\r\nLightSteelBlue = match found in tbl\r\ngreen = match found in mapping.\r\n");
            // 
            // btnMatch
            // 
            this.btnMatch.Location = new System.Drawing.Point(12, 280);
            this.btnMatch.Name = "btnMatch";
            this.btnMatch.Size = new System.Drawing.Size(113, 32);
            this.btnMatch.TabIndex = 6;
            this.btnMatch.Text = "Match";
            this.btnMatch.UseVisualStyleBackColor = true;
            this.btnMatch.Click += new System.EventHandler(this.btnMatch_Click);
            // 
            // dgvFinal
            // 
            this.dgvFinal.AllowUserToAddRows = false;
            this.dgvFinal.AllowUserToDeleteRows = false;
            this.dgvFinal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvFinal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFinal.Location = new System.Drawing.Point(10, 318);
            this.dgvFinal.Name = "dgvFinal";
            this.dgvFinal.Size = new System.Drawing.Size(1037, 231);
            this.dgvFinal.TabIndex = 8;
            this.dgvFinal.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFinal_CellContentClick);
            this.dgvFinal.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFinal_CellContentDoubleClick);
            this.dgvFinal.SelectionChanged += new System.EventHandler(this.dgvFinal_SelectionChanged);
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(380, 281);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(125, 32);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtSaveAsFileName
            // 
            this.txtSaveAsFileName.Location = new System.Drawing.Point(511, 285);
            this.txtSaveAsFileName.Name = "txtSaveAsFileName";
            this.txtSaveAsFileName.Size = new System.Drawing.Size(536, 27);
            this.txtSaveAsFileName.TabIndex = 10;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tbpgLorpVRD);
            this.tabControl1.Controls.Add(this.tbpgIDMapping);
            this.tabControl1.Controls.Add(this.tbPgExpectedValues);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1367, 266);
            this.tabControl1.TabIndex = 11;
            // 
            // tbpgLorpVRD
            // 
            this.tbpgLorpVRD.BackColor = System.Drawing.Color.SpringGreen;
            this.tbpgLorpVRD.Controls.Add(this.dgvCurrentVRD);
            this.tbpgLorpVRD.Controls.Add(this.btnLoadVRD);
            this.tbpgLorpVRD.Controls.Add(this.txtSourceVRDFilePath);
            this.tbpgLorpVRD.Location = new System.Drawing.Point(4, 28);
            this.tbpgLorpVRD.Name = "tbpgLorpVRD";
            this.tbpgLorpVRD.Padding = new System.Windows.Forms.Padding(3);
            this.tbpgLorpVRD.Size = new System.Drawing.Size(1359, 234);
            this.tbpgLorpVRD.TabIndex = 1;
            this.tbpgLorpVRD.Text = "Lorp Existing VRD";
            // 
            // tbpgIDMapping
            // 
            this.tbpgIDMapping.BackColor = System.Drawing.Color.Plum;
            this.tbpgIDMapping.Controls.Add(this.dgvIDMapping);
            this.tbpgIDMapping.Controls.Add(this.txtMappingFile);
            this.tbpgIDMapping.Controls.Add(this.btnLoadMappingFile);
            this.tbpgIDMapping.Location = new System.Drawing.Point(4, 28);
            this.tbpgIDMapping.Name = "tbpgIDMapping";
            this.tbpgIDMapping.Size = new System.Drawing.Size(1359, 234);
            this.tbpgIDMapping.TabIndex = 2;
            this.tbpgIDMapping.Text = "ID Mapping";
            // 
            // dgvIDMapping
            // 
            this.dgvIDMapping.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvIDMapping.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgvIDMapping.Location = new System.Drawing.Point(0, 43);
            this.dgvIDMapping.Name = "dgvIDMapping";
            this.dgvIDMapping.RowTemplate.Height = 24;
            this.dgvIDMapping.Size = new System.Drawing.Size(1359, 191);
            this.dgvIDMapping.TabIndex = 2;
            // 
            // txtMappingFile
            // 
            this.txtMappingFile.Location = new System.Drawing.Point(201, 10);
            this.txtMappingFile.Name = "txtMappingFile";
            this.txtMappingFile.Size = new System.Drawing.Size(1155, 27);
            this.txtMappingFile.TabIndex = 1;
            this.txtMappingFile.Text = "C:\\Data\\WoT\\Lorp Test Replays and Resources\\Resources\\WN8 Expected Values\\IDMapping.csv";
            // 
            // btnLoadMappingFile
            // 
            this.btnLoadMappingFile.Location = new System.Drawing.Point(8, 3);
            this.btnLoadMappingFile.Name = "btnLoadMappingFile";
            this.btnLoadMappingFile.Size = new System.Drawing.Size(187, 34);
            this.btnLoadMappingFile.TabIndex = 0;
            this.btnLoadMappingFile.Text = "Load ID Mapping";
            this.btnLoadMappingFile.UseVisualStyleBackColor = true;
            this.btnLoadMappingFile.Click += new System.EventHandler(this.btnLoadMappingFile_Click);
            // 
            // tbPgExpectedValues
            // 
            this.tbPgExpectedValues.BackColor = System.Drawing.Color.PowderBlue;
            this.tbPgExpectedValues.Controls.Add(this.txtSourceWN8ExpectedValuesFilepath);
            this.tbPgExpectedValues.Controls.Add(this.btnLoadWN8ExpectedValues);
            this.tbPgExpectedValues.Controls.Add(this.dgvNewWN8ExpectedValues);
            this.tbPgExpectedValues.Location = new System.Drawing.Point(4, 28);
            this.tbPgExpectedValues.Name = "tbPgExpectedValues";
            this.tbPgExpectedValues.Padding = new System.Windows.Forms.Padding(3);
            this.tbPgExpectedValues.Size = new System.Drawing.Size(1359, 234);
            this.tbPgExpectedValues.TabIndex = 0;
            this.tbPgExpectedValues.Text = "Expected Values";
            // 
            // frmManageReferenceData_Vehicles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkKhaki;
            this.ClientSize = new System.Drawing.Size(1367, 561);
            this.Controls.Add(this.txtSaveAsFileName);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dgvFinal);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.btnMatch);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmManageReferenceData_Vehicles";
            this.Text = "frmManageReferenceData_Vehicles";
            this.Load += new System.EventHandler(this.frmManageReferenceData_Vehicles_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCurrentVRD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNewWN8ExpectedValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFinal)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tbpgLorpVRD.ResumeLayout(false);
            this.tbpgLorpVRD.PerformLayout();
            this.tbpgIDMapping.ResumeLayout(false);
            this.tbpgIDMapping.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIDMapping)).EndInit();
            this.tbPgExpectedValues.ResumeLayout(false);
            this.tbPgExpectedValues.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView dgvCurrentVRD;
        private System.Windows.Forms.DataGridView dgvNewWN8ExpectedValues;
        private System.Windows.Forms.TextBox txtSourceVRDFilePath;
        private System.Windows.Forms.TextBox txtSourceWN8ExpectedValuesFilepath;
        private System.Windows.Forms.Button btnLoadVRD;
        private System.Windows.Forms.Button btnLoadWN8ExpectedValues;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnMatch;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.DataGridView dgvFinal;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtSaveAsFileName;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tbpgLorpVRD;
        private System.Windows.Forms.TabPage tbpgIDMapping;
        private System.Windows.Forms.DataGridView dgvIDMapping;
        private System.Windows.Forms.TextBox txtMappingFile;
        private System.Windows.Forms.Button btnLoadMappingFile;
        private System.Windows.Forms.TabPage tbPgExpectedValues;
    }
}
