// Stand-in for Nini's IniConfigSource (Nini.dll, INI configuration): reads an INI file ("[section]" headers,
// "key = value" lines, whole-line comments starting with ';' or '#', blank lines) into Configs, and writes the
// sections back with Save.
using System.IO;
using System.Text;

namespace Nini.Config
{
    public class IniConfigSource
    {
        private readonly string _path;

        public IniConfigSource(string filePath)
        {
            _path = filePath;
            IniConfig section = null;
            foreach (string raw in File.ReadAllLines(filePath))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == ';' || line[0] == '#')
                    continue;
                if (line[0] == '[' && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    section = (IniConfig)Configs[name] ?? Configs.Add(name);
                    continue;
                }
                int equals = line.IndexOf('=');
                if (section == null || equals < 0)
                    continue;
                section.Set(line.Substring(0, equals).Trim(), line.Substring(equals + 1).Trim());
            }
        }

        public ConfigCollection Configs { get; } = new ConfigCollection();

        /// <summary>Writes every section and its keys back to the file read.</summary>
        public void Save()
        {
            StringBuilder text = new StringBuilder();
            foreach (IniConfig config in Configs.Items)
            {
                text.AppendLine("[" + config.Name + "]");
                foreach (string key in config.Keys)
                    text.AppendLine(key + " = " + config.Get(key));
                text.AppendLine();
            }
            File.WriteAllText(_path, text.ToString());
        }
    }
}
