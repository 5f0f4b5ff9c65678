/*
 * Stores values of any type under string names in one dictionary. Item and PreferencesSystem build
 * on it, setting values by name and reading them back with a typed default. Subclasses can walk
 * every pair through GetParameters.
 */
using System.Collections.Generic;

namespace Rentavia.GameSystem.Core
{
    /// <summary>
    /// Named values of any type.
    /// </summary>
    public class Parametrizable
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetParameter(string name, object value)
        {
            // Setting a name again replaces its old value.
            parameters[name] = value;
        }

        /// <summary>
        /// An unset name gives the caller's default.
        /// </summary>
        public T GetParameterValue<T>(string name, T defaultValue)
        {
            object value;
            // The cast unboxes, so T must match the stored type: "25" stored as a string cannot be
            // read as int.
            return parameters.TryGetValue(name, out value) ? (T)value : defaultValue;
        }

        public bool HasParameter(string name)
        {
            return parameters.ContainsKey(name);
        }

        protected IEnumerable<KeyValuePair<string, object>> GetParameters()
        {
            return parameters;
        }
    }
}
