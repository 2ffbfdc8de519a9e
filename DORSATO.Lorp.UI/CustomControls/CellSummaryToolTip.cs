/*
 * Small bordered panel with three rows labelled sum, average and count. Callers set the values as
 * text through the Sum, Average and Count properties, each of which reads and writes one label.
 * InitializeComponent builds the two-column table, and a click on the table hides the whole
 * control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DORSATO.Lorp.UI.CustomControls
{
	public class CellSummaryToolTip : System.Windows.Forms.UserControl
	{
		#region Class Fields

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label lblR1Name;
		private System.Windows.Forms.Label lblSum;
		private System.Windows.Forms.Label lblR2Name;
		private System.Windows.Forms.Label lblAverage;
		private System.Windows.Forms.Label lblR3Name;
		
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblCount;

		#endregion Class Fields

		#region Constructors

        public CellSummaryToolTip()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

        /// <summary>
        /// Only clicks on the table itself reach this handler, because WinForms labels in its cells
        /// do not pass their clicks to the parent.
        /// </summary>
        private void tableLayoutPanel1_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }


		#endregion Constructors

		#region Properties and such

		public string Sum
		{
			get { return this.lblSum.Text; }
			set { this.lblSum.Text = value;}
		}

		public string Average
		{
			get { return this.lblAverage.Text; }
			set { this.lblAverage.Text = value;}
		}

		public string Count
		{
			get { return this.lblCount.Text; }
			set { this.lblCount.Text = value;}
		}

		#endregion Properties and such

		#region Dispose

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion Dispose

		#region CODE FROM: CHANGE FORM TO DATAVIEW
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblR1Name = new System.Windows.Forms.Label();
            this.lblSum = new System.Windows.Forms.Label();
            this.lblR2Name = new System.Windows.Forms.Label();
            this.lblAverage = new System.Windows.Forms.Label();
            this.lblR3Name = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblR1Name, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblSum, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblR2Name, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblAverage, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblR3Name, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblCount, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(163, 78);
            this.tableLayoutPanel1.TabIndex = 0;
            this.tableLayoutPanel1.Click += new System.EventHandler(this.tableLayoutPanel1_Click);
            // 
            // lblR1Name
            // 
            this.lblR1Name.AutoSize = true;
            this.lblR1Name.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblR1Name.Location = new System.Drawing.Point(3, 0);
            this.lblR1Name.Name = "lblR1Name";
            this.lblR1Name.Size = new System.Drawing.Size(59, 25);
            this.lblR1Name.TabIndex = 0;
            this.lblR1Name.Text = "Sum";
            // 
            // lblSum
            // 
            this.lblSum.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblSum.AutoSize = true;
            this.lblSum.Location = new System.Drawing.Point(122, 0);
            this.lblSum.Name = "lblSum";
            this.lblSum.Size = new System.Drawing.Size(38, 15);
            this.lblSum.TabIndex = 1;
            this.lblSum.Text = "[Sum]";
            // 
            // lblR2Name
            // 
            this.lblR2Name.AutoSize = true;
            this.lblR2Name.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblR2Name.Location = new System.Drawing.Point(3, 25);
            this.lblR2Name.Name = "lblR2Name";
            this.lblR2Name.Size = new System.Drawing.Size(59, 25);
            this.lblR2Name.TabIndex = 2;
            this.lblR2Name.Text = "Average";
            // 
            // lblAverage
            // 
            this.lblAverage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblAverage.AutoSize = true;
            this.lblAverage.Location = new System.Drawing.Point(102, 25);
            this.lblAverage.Name = "lblAverage";
            this.lblAverage.Size = new System.Drawing.Size(58, 15);
            this.lblAverage.TabIndex = 3;
            this.lblAverage.Text = "[Average]";
            // 
            // lblR3Name
            // 
            this.lblR3Name.AutoSize = true;
            this.lblR3Name.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblR3Name.Location = new System.Drawing.Point(3, 50);
            this.lblR3Name.Name = "lblR3Name";
            this.lblR3Name.Size = new System.Drawing.Size(59, 28);
            this.lblR3Name.TabIndex = 4;
            this.lblR3Name.Text = "Count";
            // 
            // lblCount
            // 
            this.lblCount.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(113, 50);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(47, 15);
            this.lblCount.TabIndex = 5;
            this.lblCount.Text = "[Count]";
            // 
            // CellSummaryToolTip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CellSummaryToolTip";
            this.Size = new System.Drawing.Size(163, 78);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

		#endregion CODE FROM: CHANGE FORM TO DATAVIEW

	}//eof CellSummaryToolTip
}//eof namespace
