namespace DORSATO.Lorp.UI
{
    partial class frmVehiclePerformance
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
            this.dgvVehiclePerformance = new System.Windows.Forms.DataGridView();
            this.lblSummary = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVehiclePerformance)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvVehiclePerformance
            // 
            this.dgvVehiclePerformance.AllowUserToAddRows = false;
            this.dgvVehiclePerformance.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.dgvVehiclePerformance.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvVehiclePerformance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvVehiclePerformance.Location = new System.Drawing.Point(0, 30);
            this.dgvVehiclePerformance.Name = "dgvVehiclePerformance";
            this.dgvVehiclePerformance.ReadOnly = true;
            this.dgvVehiclePerformance.Size = new System.Drawing.Size(1100, 470);
            this.dgvVehiclePerformance.TabIndex = 0;
            // 
            // lblSummary
            // 
            this.lblSummary.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSummary.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummary.Location = new System.Drawing.Point(0, 0);
            this.lblSummary.Name = "lblSummary";
            this.lblSummary.Padding = new System.Windows.Forms.Padding(6);
            this.lblSummary.Size = new System.Drawing.Size(1100, 30);
            this.lblSummary.TabIndex = 1;
            // 
            // frmVehiclePerformance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 500);
            this.Controls.Add(this.dgvVehiclePerformance);
            this.Controls.Add(this.lblSummary);
            this.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmVehiclePerformance";
            this.Text = "Vehicle Performance";
            ((System.ComponentModel.ISupportInitialize)(this.dgvVehiclePerformance)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvVehiclePerformance;
        private System.Windows.Forms.Label lblSummary;
    }
}
