/*
 * The session window: it hosts one docked panel at a time (licence panel, staff login). Closing it
 * ends the session; StartingFom then backs the database up and exits.
 */
using System.Windows.Forms;

namespace ObleNo
{
    public class MainForm : Form
    {
        public MainForm()
        {
            Text = "ObleNo";
            WindowState = FormWindowState.Maximized;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(1397, 762);
        }
    }
}
