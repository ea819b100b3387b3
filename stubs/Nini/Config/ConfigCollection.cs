// Stand-in for Nini's collection of sections (Nini.dll, INI configuration): IniConfigSource.Configs, looked up by
// section name.
using System.Collections.Generic;

namespace Nini.Config
{
    public class ConfigCollection
    {
        internal readonly List<IniConfig> Items = new List<IniConfig>();

        /// <summary>The section of that name, or null when there is none.</summary>
        public IConfig this[string configName]
        {
            get { return Items.Find(c => c.Name == configName); }
        }

        /// <summary>Adds a new empty section of that name and returns it.</summary>
        internal IniConfig Add(string name)
        {
            IniConfig config = new IniConfig(name);
            Items.Add(config);
            return config;
        }
    }
}
