// Stand-in for Nini's section of an INI file (Nini.dll, INI configuration): keys and values in file order.
using System.Collections.Generic;

namespace Nini.Config
{
    public class IniConfig : IConfig
    {
        internal readonly List<string> Keys = new List<string>();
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

        public void Set(string key, object value)
        {
            if (!_values.ContainsKey(key))
                Keys.Add(key);
            _values[key] = value == null ? "" : value.ToString();
        }
    }
}
