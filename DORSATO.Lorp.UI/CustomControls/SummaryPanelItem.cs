/*
 * A label styled with white text on a shared neutral background, showing placeholder text, with an
 * empty TooltipText field that callers can fill.
 */
using System.Windows.Forms;
using System.Drawing;

namespace DORSATO.Lorp.UI.CustomControls
{
    public class SummaryPanelItem : Label
    {
        public string TooltipText;

        public SummaryPanelItem()
        {
            this.ForeColor = Color.White;
            this.BackColor = CommonConsts.Colors.NeutralB;
            this.Text = "[Text]";
            TooltipText = string.Empty;
        }
    }
}
