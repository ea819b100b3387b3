// Stand-in for Nini's IniConfigSource (Nini.dll, INI configuration): reads an INI file ("[section]" headers,
// "key = value" lines, whole-line comments starting with ';' or '#', blank lines) into Configs.
using System.IO;

namespace Nini.Config
{
    public class IniConfigSource
    {
        public IniConfigSource(string filePath)
        {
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
    }
}
