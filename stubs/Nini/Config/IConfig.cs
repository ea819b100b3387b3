// Stand-in for Nini's IConfig (Nini.dll, INI configuration): one section of an INI file, its keys and values.
namespace Nini.Config
{
    public interface IConfig
    {
        /// <summary>Value of the key, or null when the section has no such key.</summary>
        string Get(string key);

        bool Contains(string key);
    }
}
