/*
 * Horizontal strip of SummaryPanelItem labels. Callers fill Items and then show the labels with
 * RenderItems, which lays them out left to right with ItemSpacing gaps. Double-clicking an item
 * shows its TooltipText in a message box. The context menu captures the strip, cut off at the last
 * item, as a PNG file or as a clipboard image. Clear empties Items and removes the item controls,
 * so RenderItems must be called again to show new ones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace DORSATO.Lorp.UI.CustomControls
{
    public class SummaryPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem saveAsImageToolStripMenuItem;
        private ToolStripMenuItem saveToClipboardToolStripMenuItem;
        /// <summary>
        /// Put before the timestamp in the names of images saved from the context menu.
        /// </summary>
        public string SummaryImagePrefix = "Replay Summary - ";
        /// <summary>
        /// Gap in pixels between items and around the strip's edges, used both for left offsets and
        /// for item height.
        /// </summary>
        public int ItemSpacing = 1;

        public SummaryPanel()
        {
            InitializeComponent();
            this.Items = new List<SummaryPanelItem>();
        }

        /// <summary>
        /// Items added here appear only after RenderItems is called.
        /// </summary>
        public List<SummaryPanelItem> Items;

        /// <summary>
        /// Rebuilds Controls from Items. Example: with spacing 1 and widths 40 and 60, the items
        /// sit at left 1 and 42, and the next would start at 103; with the default panel height of
        /// 30, each item is 28 high.
        /// </summary>
        public void RenderItems()
        {
            SummaryPanelItem colLabel;
            // render Items
            int thisLeft = this.ItemSpacing;
            // Removes every child control, not only items, before adding them back in Items order.
            this.Controls.Clear();
            for (int i = 0; i < this.Items.Count; i++)
            {
                colLabel = this.Items[i];
                colLabel.AutoSize = true;
                colLabel.Top = this.ItemSpacing;
                colLabel.Padding = new Padding(5);
                colLabel.Left = thisLeft;
                colLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                colLabel.Height = this.Height - (this.ItemSpacing * 2);
                colLabel.DoubleClick += new EventHandler(lbl_DoubleClick);

                // Only items whose background equals this constant get black text; all others keep
                // their own ForeColor.
                if (colLabel.BackColor == CommonConsts.WotLabsWR.Average_40)
                {
                    colLabel.ForeColor = Color.Black;
                }

                this.Controls.Add(colLabel);
                // Width is read after AutoSize and Padding are set, so the next left edge follows
                // the item's sized width.
                thisLeft = thisLeft + colLabel.Width + this.ItemSpacing;
            }
        }

        private void lbl_DoubleClick(object sender, EventArgs e)
        {
            // RenderItems attaches this handler only to SummaryPanelItem controls, so the cast
            // holds.
            SummaryPanelItem panel = (SummaryPanelItem)sender;
            MessageBox.Show(this, panel.TooltipText, "Details");

        }

        public void Clear()
        {
            this.Items.Clear();
            // Walks backwards, so a removal does not shift a control not yet visited.
            for (int i = this.Controls.Count - 1; i >= 0; i--)
            {
                Control c = this.Controls[i];
                // The type must match exactly: controls of a subclass of SummaryPanelItem are left
                // in place.
                if (c.GetType().Equals(typeof(DORSATO.Lorp.UI.CustomControls.SummaryPanelItem)))
                {
                    this.Controls.Remove(c);
                }
            }
        }

        private void saveAsImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no items there is nothing to size the image from, so nothing is saved.
            if (this.Items.Count < 1)
            {
                return;
            }
            var colLabel = this.Items[this.Items.Count - 1];
            // The bitmap runs from the panel's origin to one pixel past the last item's right and
            // bottom edges, which are the furthest once RenderItems has placed items left to
            // right. Example: a last item at left 103, width 50, top 1 and height 28 gives 154 by
            // 30.
            Bitmap bmp = new Bitmap(colLabel.Left + colLabel.Width + 1, colLabel.Top + colLabel.Height + 1);
            this.DrawToBitmap(bmp, new Rectangle(new Point(), bmp.Size));
            // The name is SummaryImagePrefix followed by a FilenameSafeDateTime timestamp, so
            // saves with different timestamps get different files.
            var outputFile = string.Format("{0}\\{1}{2}.png", Common.Const.LorpFolderNFileNames.SavedUserDataFolder, this.SummaryImagePrefix, Common.Helpers.DateFunctions.FilenameSafeDateTime());
            bmp.Save(outputFile, System.Drawing.Imaging.ImageFormat.Png);
            bmp.Dispose();
        }

        private void saveToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.Items.Count < 1)
            {
                return;
            }
            // Same capture as the file save, but the image goes to the clipboard instead of to
            // disk.
            SummaryPanelItem colLabel = this.Items[this.Items.Count - 1];
            Bitmap bmp = new Bitmap(colLabel.Left + colLabel.Width + 1, colLabel.Top + colLabel.Height + 1);
            this.DrawToBitmap(bmp, new Rectangle(new Point(), bmp.Size));
            System.Windows.Forms.Clipboard.SetImage(bmp);

        }
        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.saveAsImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveAsImageToolStripMenuItem,
            this.saveToClipboardToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(168, 70);
            // 
            // saveAsImageToolStripMenuItem
            // 
            this.saveAsImageToolStripMenuItem.Name = "saveAsImageToolStripMenuItem";
            this.saveAsImageToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.saveAsImageToolStripMenuItem.Text = "Save as Image";
            this.saveAsImageToolStripMenuItem.Click += new System.EventHandler(this.saveAsImageToolStripMenuItem_Click);
            // 
            // saveToClipboardToolStripMenuItem
            // 
            this.saveToClipboardToolStripMenuItem.Name = "saveToClipboardToolStripMenuItem";
            this.saveToClipboardToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.saveToClipboardToolStripMenuItem.Text = "Save to Clipboard";
            this.saveToClipboardToolStripMenuItem.Click += new System.EventHandler(this.saveToClipboardToolStripMenuItem_Click);
            // 
            // SummaryPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Khaki;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Name = "SummaryPanel";
            this.Size = new System.Drawing.Size(586, 30);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
