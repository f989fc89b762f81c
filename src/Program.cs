using System;
using System.Windows.Forms;

namespace TCD_Utility
{
    public static class Program
    {
        /// <summary>
        /// With no argument the Module Information window runs. With "analysis" the analysis
        /// settings dialog opens on the configuration file beside the program, which is saved
        /// when the dialog ends with OK.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length == 0)
            {
                Application.Run(new ModuleInfo());
            }
            else if (args[0] == "analysis")
            {
                EditAnalysisSettings(App.app.Path + "Config.xml");
            }
        }

        public static DialogResult EditAnalysisSettings(string configFile)
        {
            Project.XMLDefaultConfig config = new Project.XMLDefaultConfig();
            config.SystemFilePath = configFile;
            using (frmSetting1 frm = new frmSetting1())
            {
                frm.Config = config;
                DialogResult result = frm.ShowDialog();
                if (result == DialogResult.OK)
                    config.Save();
                return result;
            }
        }
    }
}
