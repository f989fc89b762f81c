using System;
using System.Windows.Forms;
using TCD_Utility;

/// <summary>
/// Example of the two parts that nothing in TCD_Utility calls: edits one rule of the type given
/// as the argument (T-Range when none) in frmSettingPartial, prints what it returns after OK, then
/// shows an AnalysisSettingControl in a window.
/// </summary>
static class Example
{
    [STAThread]
    static void Main(string[] args)
    {
        using (frmSettingPartial dialog = new frmSettingPartial())
        {
            // The bounds first: only the SettingType setter puts them into the boxes.
            dialog.RangeMin = "150";
            dialog.RangeMax = "185";
            dialog.ConditionMin = "30";
            dialog.ConditionMax = "120";
            dialog.SettingType = args.Length > 0 ? args[0] : "T-Range";
            dialog.DisplayName = "Time 150°C-185°C";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                Console.WriteLine("SettingType=" + dialog.SettingType);
                Console.WriteLine("DisplayName=" + dialog.DisplayName);
                Console.WriteLine("RangeMin=" + dialog.RangeMin);
                Console.WriteLine("RangeMax=" + dialog.RangeMax);
                Console.WriteLine("ConditionMin=" + dialog.ConditionMin);
                Console.WriteLine("ConditionMax=" + dialog.ConditionMax);
            }
        }
        Form window = new Form();
        window.Text = "AnalysisSettingControl";
        window.ClientSize = new System.Drawing.Size(740, 245);
        window.Controls.Add(new AnalysisSettingControl());
        Application.Run(window);
    }
}
