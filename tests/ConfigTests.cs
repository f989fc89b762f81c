/*
 * Checks that the default config keeps analysis rules and plain settings through a save and a
 * fresh load from the same file. A new file has no rules and empty settings, rules come back in
 * the order they were added, and clearing the rules leaves plain settings in place.
 */
using System.IO;
using Xunit;

namespace TCD_Utility.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void NoRulesGiveNullAndClearRemovesThemAll()
        {
            string file = Path.Combine(Ui.NewFolder(), "config.xml");
            Project.XMLDefaultConfig config = new Project.XMLDefaultConfig { SystemFilePath = file };
            Assert.Null(config.GetAnalysisSettingNames());
            Assert.Equal("", config.GetSetting("LastExportAnalysisSettingFile"));

            config.SetSetting("LastExportAnalysisSettingFile", "a.asf");
            config.SetAnalysisSetting("AnalysisSetting1", "SettingType", "T-Peak");
            config.SetAnalysisSetting("AnalysisSetting0", "SettingType", "T-Range");
            config.Save();
            Project.XMLDefaultConfig read = new Project.XMLDefaultConfig { SystemFilePath = file };
            // AnalysisSetting1 was added first, so the names follow the order of adding, not name
            // order.
            Assert.Equal(new[] { "AnalysisSetting1", "AnalysisSetting0" }, read.GetAnalysisSettingNames());
            Assert.Equal("", read.GetAnalysisSetting("AnalysisSetting0", "DisplayName"));

            read.AnalysisSettingClear();
            read.Save();
            Project.XMLDefaultConfig cleared = new Project.XMLDefaultConfig { SystemFilePath = file };
            Assert.Null(cleared.GetAnalysisSettingNames());
            Assert.Equal("a.asf", cleared.GetSetting("LastExportAnalysisSettingFile"));
        }
    }
}
