/*
 * Builds a fixed-border prompt in code, with a label, two text boxes and an Ok button, and centres
 * it on the screen. It shows the prompt modally, so the call blocks until the form closes, then
 * disposes it and returns a new SizeInfo. The form closes by the Ok button, by Enter, or by the
 * window's own close box.
 */
using System.Windows.Forms;
using DORSATO.Lorp.Common.Info;
using DORSATO.Lorp.CalculationLogic;

namespace DORSATO.Lorp.UI.LorpDialogs
{
    public static class SizeDialog
    {
        public static int Width = 0;
        public static int Height = 0;

        public static SizeInfo ShowDialog(string text, string caption)
        {
            Form prompt = new Form();
            prompt.Width = 500;
            prompt.Height = 170;
            prompt.FormBorderStyle = FormBorderStyle.FixedDialog;
            prompt.Text = caption;
            prompt.StartPosition = FormStartPosition.CenterScreen;
            Label textLabel = new Label() { Left = 50, Top = 20, Text = text };
            
            TextBox WidthBox = new TextBox() { Left = 50, Top = 50, Width = 100 };
            TextBox HeightBox = new TextBox() { Left = 50, Top = 70, Width = 100 };
         
            Button confirmation = new Button() { Text = "Ok", Left = 350, Width = 100, Top = 90 };

            
            // Closing the form from the click handler is what ends the modal ShowDialog call
            // below.
            confirmation.Click += (sender, e) => { prompt.Close(); };
            prompt.Controls.Add(WidthBox);
            prompt.Controls.Add(HeightBox);
            
            prompt.Controls.Add(confirmation);
            prompt.Controls.Add(textLabel);
            // With AcceptButton set, pressing Enter in either text box acts as a click on Ok.
            prompt.AcceptButton = confirmation;

            prompt.ShowDialog();
            prompt.Dispose();
            return new SizeInfo();
        }
    }
}
