/*
 * Checks frmSettingPartial in two ways. Unshown, it reads back properties and named controls after
 * Rule fills the dialog for each type. Shown, Ui steps edit boxes, click OK or send real keys with
 * xdotool. Rule sets the bounds before the type, so each type can replace the bounds it does not
 * use with '-'.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Xunit;

namespace TCD_Utility.Tests
{
    /// <summary>
    /// frmSettingPartial as its example uses it: the bounds first, then SettingType, then
    /// DisplayName.
    /// </summary>
    public class SettingPartialTests
    {
        private static frmSettingPartial Rule(string type)
        {
            frmSettingPartial dialog = new frmSettingPartial();
            dialog.RangeMin = "150";
            dialog.RangeMax = "185";
            dialog.ConditionMin = "30";
            dialog.ConditionMax = "120";
            dialog.SettingType = type;
            dialog.DisplayName = "Rule";
            return dialog;
        }

        /// <summary>
        /// Types into the focused window with xdotool and lets the window take the keys.
        /// </summary>
        private static void Keys(string command, string keys)
        {
            Process.Start("xdotool", command + " " + keys).WaitForExit();
            Stopwatch wait = Stopwatch.StartNew();
            // The step runs on the UI thread, so messages are pumped here for 500 ms; otherwise
            // the keys would wait until the step ends.
            while (wait.ElapsedMilliseconds < 500)
                Application.DoEvents();
        }

        [Fact]
        public void EachTypeShowsItsValuesUnitsAndLocksAndOkReturnsWhatWasEdited()
        {
            List<string> shown = new List<string>();
            foreach (string type in new[] { "Slope-Rising", "T-Range", "T-Above", "T-Peak", "Slope-Falling" })
                using (frmSettingPartial dialog = Rule(type))
                    shown.Add(string.Join("|", dialog.RangeMin, dialog.RangeMax, Ui.Find<Control>(dialog, "txtRangeUnit").Text,
                        dialog.ConditionMin, dialog.ConditionMax, Ui.Find<Control>(dialog, "txtConditionUnit").Text,
                        Ui.Find<Control>(dialog, "txtRangeMin").Tag, Ui.Find<Control>(dialog, "txtRangeMax").Tag));
            string returned;
            using (frmSettingPartial dialog = Rule("T-Range"))
            {
                using (new Ui(f => { Ui.Find<Control>(f, "txtDisplayName").Text = "Soak"; Ui.Find<Control>(f, "txtConditionMax").Text = "90"; Ui.Click(f, "OK"); }))
                    Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                returned = string.Join("|", dialog.SettingType, dialog.DisplayName, dialog.RangeMin, dialog.RangeMax, dialog.ConditionMin, dialog.ConditionMax);
            }

            // Rows follow the loop's type order. T-Above shows '-' with Tag 0 for the upper range
            // bound, T-Peak does the same for both range bounds with unit (-), and Tag is 1
            // wherever a bound keeps its value.
            Assert.Equal(new[] {
                "150|185|(°C)|30|120|(°C/sec)|1|1",
                "150|185|(°C)|30|120|(sec)|1|1",
                "150|-|(°C)|30|120|(sec)|1|0",
                "-|-|(-)|30|120|(°C)|0|0",
                "150|185|(°C)|30|120|(°C/sec)|1|1" }, shown);
            // Only the two edited boxes change what OK returns: DisplayName becomes Soak and
            // ConditionMax becomes 90.
            Assert.Equal("T-Range|Soak|150|185|30|90", returned);
        }

        [Fact]
        public void BoxesTakeOneNumberLockedBoxesNoKeyAndEnterMovesOn()
        {
            string min = null, max = null, focused = null;
            using (frmSettingPartial dialog = Rule("T-Above"))
            using (new Ui(f =>
            {
                TextBox box = Ui.Find<TextBox>(f, "txtRangeMin");
                // The box is cleared and focused so that xdotool's keys land in this box alone.
                box.Text = "";
                box.Focus();
                // Of '1a2.5.x' only '12.5' stays, since letters and a second point are refused.
                Keys("type", "1a2.5.x");
                Keys("key", "Return");
                focused = f.ActiveControl.Name;
                // Focus is now on the upper bound, which is locked for T-Above, so neither 7 nor
                // BackSpace may change its '-'.
                Keys("type", "7");
                Keys("key", "BackSpace");
                min = box.Text;
                max = Ui.Find<Control>(f, "txtRangeMax").Text;
                Ui.Click(f, "OK");
            }))
                dialog.ShowDialog();

            Assert.Equal("12.5", min);
            Assert.Equal("txtRangeMax", focused);
            Assert.Equal("-", max);
        }
    }
}
