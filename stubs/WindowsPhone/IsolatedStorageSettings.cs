// Stand-in for Windows Phone's System.IO.IsolatedStorage.IsolatedStorageSettings:
// the settings live in memory for the process, where the phone keeps them between launches.
using System.Collections.Generic;

namespace System.IO.IsolatedStorage
{
    public sealed class IsolatedStorageSettings
    {
        private static readonly IsolatedStorageSettings _applicationSettings = new IsolatedStorageSettings();
        private readonly Dictionary<string, object> _settings = new Dictionary<string, object>();

        private IsolatedStorageSettings()
        {
        }

        public static IsolatedStorageSettings ApplicationSettings
        {
            get { return _applicationSettings; }
        }

        public bool Contains(string key)
        {
            return _settings.ContainsKey(key);
        }

        public object this[string key]
        {
            get { return _settings[key]; }
            set { _settings[key] = value; }
        }
    }
}
