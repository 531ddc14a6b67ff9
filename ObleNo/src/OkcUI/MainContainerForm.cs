/*
 * A plain modal window that shows one panel docked to fill it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ObleNo.OkcUI
{
    public class MainContainerForm : Form
    {
        public MainContainerForm(UserControl panel)
        {
            Text = panel.Text;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(800, 560);
            Font = new Font("Tahoma", 10F);
            panel.Dock = DockStyle.Fill;
            Controls.Add(panel);
        }
    }
}
