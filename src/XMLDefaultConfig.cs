using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Project
{
    /// <summary>
    /// The program's XML settings file, also the format of exported .asf analysis settings:
    /// &lt;Config&gt; holds &lt;Settings&gt;, one element per setting, and &lt;AnalysisSettings&gt;,
    /// one element per rule with its values as attributes, in stored order.
    /// The file at SystemFilePath is read at the first read. An object that is written before it
    /// is read starts empty, so its Save replaces the whole file.
    /// </summary>
    public class XMLDefaultConfig
    {
        private string _systemFilePath = "";
        private XElement root;

        public string SystemFilePath
        {
            set
            {
                _systemFilePath = value;
                root = null;
            }
            get { return _systemFilePath; }
        }

        private XElement Section(string name, bool read)
        {
            if (root == null)
                root = read && File.Exists(_systemFilePath) ? XElement.Load(_systemFilePath) : new XElement("Config");
            XElement section = root.Element(name);
            if (section == null)
            {
                section = new XElement(name);
                root.Add(section);
            }
            return section;
        }

        /// <summary>
        /// The stored value, or "" when the setting is absent.
        /// </summary>
        public string GetSetting(string name)
        {
            XElement setting = Section("Settings", true).Element(name);
            return setting == null ? "" : setting.Value;
        }

        public void SetSetting(string name, string value)
        {
            Section("Settings", false).SetElementValue(name, value);
        }

        /// <summary>
        /// The names of the stored rules in stored order, or null when none is stored.
        /// </summary>
        public List<string> GetAnalysisSettingNames()
        {
            List<string> names = Section("AnalysisSettings", true).Elements().Select(e => e.Name.LocalName).ToList();
            return names.Count == 0 ? null : names;
        }

        public string GetAnalysisSetting(string name, string key)
        {
            XElement setting = Section("AnalysisSettings", true).Element(name);
            return setting == null || setting.Attribute(key) == null ? "" : setting.Attribute(key).Value;
        }

        public void SetAnalysisSetting(string name, string key, string value)
        {
            XElement settings = Section("AnalysisSettings", false);
            if (settings.Element(name) == null)
                settings.Add(new XElement(name));
            settings.Element(name).SetAttributeValue(key, value);
        }

        public void AnalysisSettingClear()
        {
            Section("AnalysisSettings", false).RemoveAll();
        }

        public void Save()
        {
            Section("Settings", true);
            root.Save(_systemFilePath);
        }
    }
}
