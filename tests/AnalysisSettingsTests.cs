/*
 * Tests the analysis settings dialog end to end. Each test opens Program.EditAnalysisSettings on
 * config.xml in a new folder, works the dialog, and then checks what OK saved by reading the file
 * back through a fresh XMLDefaultConfig. Rows, Editor and Stored flatten the grid rows, the editor
 * boxes and the stored attributes into strings joined with '|', which are compared with literals.
 * A file that does not yet exist is expected to give the six Defaults rows.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TCD_Utility.Tests
{
    /// <summary>
    /// The analysis settings dialog as the start opens it on a configuration file.
    /// </summary>
    public class AnalysisSettingsTests
    {
        /// <summary>
        /// Each row is name|range|condition as dgvPreview shows it. For example, the T-Range rule
        /// stored as 150, 185, 30, 120 shows as 150~185(°C) and 30~120(sec). A T-Above rule shows
        /// only its minimum, such as 220(°C), and the T-Peak rule shows "-" as its range.
        /// </summary>
        private static readonly string[] Defaults = {
            "Heat up|40~150(°C)|0~3(°C/sec)",
            "Time 150°C-185°C|150~185(°C)|30~120(sec)",
            "Time above 220.0°C|220(°C)|0~100(sec)",
            "Time above 230.0°C|230(°C)|28~100(sec)",
            "Peak|-|230~250(°C)",
            "Cool down|180~100(°C)|3~0(°C/sec)" };

        private static List<string> Rows(Form form)
        {
            // string.Join turns each cell Value into text through ToString, so a null cell adds an
            // empty field.
            return Ui.Find<DataGridView>(form, "dgvPreview").Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToList();
        }

        private static void Select(Form form, int row)
        {
            DataGridView grid = Ui.Find<DataGridView>(form, "dgvPreview");
            // Moving CurrentCell changes the current row. The tests rely on this to choose the
            // rule that the editor boxes show and that Modify and Delete Selected act on.
            grid.CurrentCell = grid.Rows[row].Cells[0];
        }

        private static string Editor(Form form)
        {
            // The seven boxes in order: name, range min, max and unit, then condition min, max and
            // unit.
            return string.Join("|", new[] { "txtDisplayName", "txtRangeMin", "txtRangeMax", "txtRangeUnit", "txtConditionMin", "txtConditionMax", "txtConditionUnit" }
                .Select(name => Ui.Find<Control>(form, name).Text));
        }

        private static string Stored(Project.XMLDefaultConfig config, string name)
        {
            // An attribute that is missing reads as "", so a rule that was never stored gives
            // "|||||".
            return string.Join("|", new[] { "SettingType", "DisplayName", "RangeMin", "RangeMax", "ConditionMin", "ConditionMax" }
                .Select(key => config.GetAnalysisSetting(name, key)));
        }

        private static Project.XMLDefaultConfig Load(string file)
        {
            // The file is read at the first Get, so each Load sees the file as it was last saved.
            return new Project.XMLDefaultConfig { SystemFilePath = file };
        }

        [Fact]
        public void FirstUseShowsTheSixDefaultsAndOkStoresThemForTheNextOpening()
        {
            string file = Path.Combine(Ui.NewFolder(), "config.xml");
            List<string> first = null, second = null;
            string title = null, header = null;
            using (new Ui(f => { first = Rows(f); title = f.Text; header = Ui.Find<DataGridView>(f, "dgvPreview").Columns[0].HeaderText; Ui.Click(f, "OK"); }))
                Assert.Equal(DialogResult.OK, Program.EditAnalysisSettings(file));
            using (new Ui(f => { second = Rows(f); Ui.Click(f, "OK"); }))
                Program.EditAnalysisSettings(file);

            Assert.Equal(Defaults, first);
            Assert.Equal("Analysis Settings", title);
            Assert.Equal("Name", header);
            Assert.Equal(Defaults, second);
            // Rule names are AnalysisSetting plus the zero-based row, so row 4 is Peak. Its range
            // is stored as 0|0 even though the grid shows "-".
            Assert.Equal("T-Peak|Peak|0|0|230|250", Stored(Load(file), "AnalysisSetting4"));
        }

        [Fact]
        public void AddedRulesGetTheDefaultsOfTheirType()
        {
            string file = Path.Combine(Ui.NewFolder(), "config.xml");
            // The same order as the drop-down in frmAnalysisSettingType.
            string[] types = { "Slope-Rising", "T-Range", "T-Above", "T-Peak", "Slope-Falling" };
            List<string> rows = null;
            List<System.Action<Form>> steps = new List<System.Action<Form>>();
            // The first action clicks Add Setting once per type. Each action that follows answers
            // one type dialog, choosing the types in order.
            steps.Add(f =>
            {
                for (int i = 0; i < types.Length; i++)
                    Ui.Click(f, "Add Setting");
                rows = Rows(f);
                Ui.Click(f, "OK");
            });
            foreach (string type in types)
                steps.Add(f => { Ui.Find<ComboBox>(f, "cmbType").SelectedItem = type; Ui.Click(f, "OK"); });
            using (new Ui(steps.ToArray()))
                Program.EditAnalysisSettings(file);

            // The six defaults come first. Each added rule shows the default text of its type, so
            // T-Above matches Defaults[2] (220 °C) and not Defaults[3].
            Assert.Equal(new[] { Defaults[0], Defaults[1], Defaults[2], Defaults[4], Defaults[5] }, rows.Skip(6));
            // Rows 6, 7 and 8 are Slope-Rising, T-Range and T-Above. The T-Above rule stores
            // 100000 as its range maximum, which the grid does not show.
            Assert.Equal("T-Above|Time above 220.0°C|220|100000|0|100", Stored(Load(file), "AnalysisSetting8"));
        }

        [Fact]
        public void SelectingShowsTheRuleAndModifyWritesItBackWithAnEmptyBoxAsZero()
        {
            string file = Path.Combine(Ui.NewFolder(), "config.xml");
            string peak = null, above = null;
            List<string> rows = null;
            using (new Ui(f =>
            {
                Select(f, 4);
                peak = Editor(f);
                Select(f, 2);
                above = Editor(f);
                Select(f, 1);
                Ui.Find<Control>(f, "txtDisplayName").Text = "Soak";
                // An empty box is taken as 0, so the row shows 0~185 and the stored RangeMin is 0.
                Ui.Find<Control>(f, "txtRangeMin").Text = "";
                // Fractions are kept as typed: 90.5 is shown and stored unchanged.
                Ui.Find<Control>(f, "txtConditionMax").Text = "90.5";
                Ui.Click(f, "Modify");
                rows = Rows(f);
                Ui.Click(f, "OK");
            }))
                Program.EditAnalysisSettings(file);

            Assert.Equal("Peak|-|-|(-)|230|250|(°C)", peak);
            Assert.Equal("Time above 220.0°C|220|-|(°C)|0|100|(sec)", above);
            Assert.Equal("Soak|0~185(°C)|30~90.5(sec)", rows[1]);
            Assert.Equal("T-Range|Soak|0|185|30|90.5", Stored(Load(file), "AnalysisSetting1"));
        }

        [Fact]
        public void ModifyWithABoundThatIsNoNumberSaysSoAndShowsWhatTheRuleKept()
        {
            string file = Path.Combine(Ui.NewFolder(), "config.xml");
            List<string> rows = null;
            Ui ui;
            using (ui = new Ui(
                f =>
                {
                    Select(f, 1);
                    Ui.Find<Control>(f, "txtRangeMin").Text = "160";
                    Ui.Find<Control>(f, "txtRangeMax").Text = "1x";
                    Ui.Click(f, "Modify");
                    rows = Rows(f);
                    Ui.Click(f, "OK");
                },
                message => Ui.Click(message, "OK")))
                Program.EditAnalysisSettings(file);

            // The bad bound gives exactly one message, which is closed with OK.
            Assert.Single(ui.Messages);
            Assert.Equal("Time 150°C-185°C|160~185(°C)|30~120(sec)", rows[1]);
            Assert.Equal("T-Range|Time 150°C-185°C|160|185|30|120", Stored(Load(file), "AnalysisSetting1"));
        }

        [Fact]
        public void DeleteRemovesTheSelectedRule()
        {
            string file = Path.Combine(Ui.NewFolder(), "config.xml");
            List<string> rows = null;
            using (new Ui(f => { Select(f, 2); Ui.Click(f, "Delete Selected"); rows = Rows(f); Ui.Click(f, "OK"); }))
                Program.EditAnalysisSettings(file);

            // The remaining five rows keep their order.
            Assert.Equal(Defaults.Where((r, i) => i != 2), rows);
            Project.XMLDefaultConfig config = Load(file);
            Assert.Equal(5, config.GetAnalysisSettingNames().Count);
            // Names follow the new row order: the 230 °C rule, which was AnalysisSetting3, is
            // saved as AnalysisSetting2.
            Assert.Equal("Time above 230.0°C", config.GetAnalysisSetting("AnalysisSetting2", "DisplayName"));
        }

        [Fact]
        public void ModifyRightAfterDeleteKeepsTheRuleNowSelected()
        {
            string file = Path.Combine(Ui.NewFolder(), "config.xml");
            // Modify comes right after Delete, with no new Select. It must write back the rule
            // that has moved into row 0 (T-Range) unchanged, not the values of the deleted rule.
            using (new Ui(f => { Select(f, 0); Ui.Click(f, "Delete Selected"); Ui.Click(f, "Modify"); Ui.Click(f, "OK"); }))
                Program.EditAnalysisSettings(file);

            Assert.Equal("T-Range|Time 150°C-185°C|150|185|30|120", Stored(Load(file), "AnalysisSetting0"));
        }

        [Fact]
        public void ExportOverwritesAFileAndImportBringsTheExportedRulesBack()
        {
            string folder = Ui.NewFolder();
            string file = Path.Combine(folder, "config.xml");
            string asf = Path.Combine(folder, "rules.asf");
            Project.XMLDefaultConfig longer = Load(asf);
            for (int x = 0; x < 8; x++)
                longer.SetAnalysisSetting("AnalysisSetting" + x, "SettingType", "T-Peak");
            longer.Save();
            List<string> imported = null;
            Ui ui;
            using (ui = new Ui(
                f =>
                {
                    Ui.Click(f, "Export");
                    Select(f, 0);
                    Ui.Click(f, "Delete Selected");
                    // Import replaces the rules rather than adding to them: the five left after
                    // the delete become exactly the six exported ones.
                    Ui.Click(f, "Import");
                    imported = Rows(f);
                    Ui.Click(f, "OK");
                },
                dialog => Ui.ChooseFile(dialog, asf),
                overwrite => Ui.Click(overwrite, "Yes"),
                exported => Ui.Click(exported, "OK"),
                dialog => Ui.ChooseFile(dialog, asf)))
                Program.EditAnalysisSettings(file);

            Assert.Equal(new[] { "The file exists. Overwrite it?", "Analysis settings exported." }, ui.Messages);
            Assert.Equal(6, Load(asf).GetAnalysisSettingNames().Count);
            Assert.Equal(Defaults, imported);
            // Both chosen paths are kept in Settings for the next opening.
            Assert.Equal(asf, Load(file).GetSetting("LastExportAnalysisSettingFile"));
            Assert.Equal(asf, Load(file).GetSetting("LastImportAnalysisSettingFile"));
        }

        [Fact]
        public void TheNextExportStartsInTheLastFolderAndTheNextImportOffersTheLastFile()
        {
            string folder = Ui.NewFolder();
            string file = Path.Combine(folder, "config.xml");
            string asf = Path.Combine(folder, "rules.asf");
            List<string> imported = null;
            using (new Ui(f => { Ui.Click(f, "Export"); Ui.Click(f, "Import"); Ui.Click(f, "OK"); },
                dialog => Ui.ChooseFile(dialog, asf), exported => Ui.Click(exported, "OK"), dialog => Ui.ChooseFile(dialog, asf)))
                Program.EditAnalysisSettings(file);
            // The second opening exports only a bare name, and the test expects again.asf to be
            // written in the folder of the last export. Import picks no file, so it takes the one
            // it offers. That must be rules.asf, the last file imported, because again.asf holds
            // only five rules and the imported rows must equal all six Defaults.
            using (new Ui(f => { Select(f, 0); Ui.Click(f, "Delete Selected"); Ui.Click(f, "Export"); Ui.Click(f, "Import"); imported = Rows(f); Ui.Click(f, "OK"); },
                dialog => Ui.ChooseFile(dialog, "again.asf"), exported => Ui.Click(exported, "OK"), dialog => Ui.ChooseFile(dialog, null)))
                Program.EditAnalysisSettings(file);

            Assert.Equal(5, Load(Path.Combine(folder, "again.asf")).GetAnalysisSettingNames().Count);
            Assert.Equal(Defaults, imported);
        }

        [Fact]
        public void ImportingAFileWithoutRulesOrWithABadBoundSaysSoAndKeepsTheRules()
        {
            string folder = Ui.NewFolder();
            string empty = Path.Combine(folder, "empty.asf");
            // The file has no AnalysisSettings element, so it holds no rules.
            File.WriteAllText(empty, "<Config />");
            string bad = Path.Combine(folder, "bad.asf");
            Project.XMLDefaultConfig rules = Load(bad);
            rules.SetAnalysisSetting("AnalysisSetting0", "SettingType", "T-Peak");
            // The file also holds a valid rule 0, but a rule with a RangeMin that is not a number
            // rejects the whole import.
            rules.SetAnalysisSetting("AnalysisSetting1", "RangeMin", "abc");
            rules.Save();
            string file = Path.Combine(folder, "config.xml");
            List<string> rows = null;
            Ui ui;
            using (ui = new Ui(f => { Ui.Click(f, "Import"); Ui.Click(f, "Import"); rows = Rows(f); Ui.Click(f, "OK"); },
                dialog => Ui.ChooseFile(dialog, empty), message => Ui.Click(message, "OK"),
                dialog => Ui.ChooseFile(dialog, bad), message => Ui.Click(message, "OK")))
                Program.EditAnalysisSettings(file);

            Assert.Equal("The file holds no analysis settings.", ui.Messages[0]);
            // One message for each rejected import; the grid and the saved file keep the six
            // defaults.
            Assert.Equal(2, ui.Messages.Count);
            Assert.Equal(Defaults, rows);
            Assert.Equal(6, Load(file).GetAnalysisSettingNames().Count);
        }
    }
}
