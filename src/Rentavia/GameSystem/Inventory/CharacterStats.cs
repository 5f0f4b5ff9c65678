using UnityEngine;

namespace Rentavia.GameSystem.Inventory
{
    public class CharacterStats
    {
        public string Name = string.Empty;
        public float Life;
        public float MaxLife;
        public Texture2D Photo;

        /// <summary>
        /// Life never goes past MaxLife.
        /// </summary>
        public void AddLife(float amount)
        {
            Life = System.Math.Min(Life + amount, MaxLife);
        }

        /// <summary>
        /// Fine above half of MaxLife, Warning above a quarter, Danger below that.
        /// </summary>
        public CharacterLifeStatus GetLifeStatus()
        {
            if (Life > MaxLife / 2) return CharacterLifeStatus.Fine;
            if (Life > MaxLife / 4) return CharacterLifeStatus.Warning;
            return CharacterLifeStatus.Danger;
        }
    }
}
