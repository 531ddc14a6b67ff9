using System;
using System.Windows.Forms;

namespace ObleNo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Mono's ConfigurationManager does not reload a section it has read once, so the
            // database path goes into the config before anything reads it.
            Business.Concrete.DataAccess.ConnectionStringConfigurator.UpdateAttachDbPath();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new StartingForm());
        }
    }
}
