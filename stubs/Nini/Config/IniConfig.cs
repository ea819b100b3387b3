// Stand-in for Nini's section of an INI file (Nini.dll, INI configuration): its keys and values.
using System.Collections.Generic;

namespace Nini.Config
{
    public class IniConfig : IConfig
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public IniConfig(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public string Get(string key)
        {
            string value;
            return _values.TryGetValue(key, out value) ? value : null;
        }

        public bool Contains(string key)
        {
            return _values.ContainsKey(key);
        }

        internal void Set(string key, string value)
        {
            _values[key] = value;
        }
    }
}
