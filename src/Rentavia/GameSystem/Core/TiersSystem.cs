using System;
using System.Collections.Generic;
using UnityEngine;

namespace Rentavia.GameSystem.Core
{
    /// <summary>
    /// The story tiers, read from a text asset with one "Index separator Name" line a tier.
    /// </summary>
    public class TiersSystem
    {
        List<Tier> tiers = new List<Tier>();
        Tier current_tier;

        /// <summary>
        /// False when the asset is missing; the current tier starts at the first one.
        /// </summary>
        public bool Load(string path, char separator)
        {
            TextAsset asset = Resources.Load<TextAsset>(path);
            if (asset == null) return false;

            tiers.Clear();
            foreach (string[] fields in ReadLines(asset.text, separator))
            {
                tiers.Add(new Tier { Index = Convert.ToInt32(fields[0]), Name = fields[1] });
            }
            current_tier = tiers.Count > 0 ? tiers[0] : null;
            return true;
        }

        /// <summary>
        /// The non-empty lines of a text, each split at the separator.
        /// </summary>
        public static List<string[]> ReadLines(string text, char separator)
        {
            List<string[]> lines = new List<string[]>();
            foreach (string line in text.Split('\n'))
            {
                if (line.Trim().Length > 0) lines.Add(line.TrimEnd('\r').Split(separator));
            }
            return lines;
        }

        public Tier GetCurrentTier()
        {
            return current_tier;
        }

        public void SetCurrentTier(int index)
        {
            current_tier = tiers.Find(tier => tier.Index == index);
        }
    }
}
