using System.Collections.Generic;
using UnityEngine;

namespace Rentavia.GameSystem.Core
{
    /// <summary>
    /// The player's settings, kept in PlayerPrefs between runs.
    /// </summary>
    public class PreferencesSystem : Parametrizable
    {
        /// <summary>
        /// Writes every value by its type.
        /// </summary>
        public void Save()
        {
            foreach (KeyValuePair<string, object> parameter in GetParameters())
            {
                if (parameter.Value is float) PlayerPrefs.SetFloat(parameter.Key, (float)parameter.Value);
                else if (parameter.Value is int) PlayerPrefs.SetInt(parameter.Key, (int)parameter.Value);
                else PlayerPrefs.SetString(parameter.Key, System.Convert.ToString(parameter.Value));
            }
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Reads back the values the game reads, where they were saved.
        /// </summary>
        public void Load()
        {
            foreach (string name in new[] { "MusicVolume", "SFXVolume" })
            {
                if (PlayerPrefs.HasKey(name)) SetParameter(name, PlayerPrefs.GetFloat(name));
            }
        }
    }
}
