/*
 * Records whether the game runs or is paused and applies the change. Pause sets Time.timeScale to
 * 0, so deltaTime becomes zero, then calls OnPause on each IPausable behaviour found. Resume
 * restores the scale to 1 and calls OnResume the same way.
 */
using UnityEngine;

namespace Rentavia.GameSystem.Game
{
    /// <summary>
    /// Pauses and resumes the game: scaled time stops, and every active IPausable is told.
    /// </summary>
    public class GameControllerSystem
    {
        GameState state = GameState.Running;

        public void Pause()
        {
            state = GameState.Paused;
            Time.timeScale = 0.0f;
            // Only behaviours that FindObjectsOfType returns at the moment of the call are told.
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (behaviour is IPausable) ((IPausable)behaviour).OnPause();
            }
        }

        public void Resume()
        {
            state = GameState.Running;
            Time.timeScale = 1.0f;
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (behaviour is IPausable) ((IPausable)behaviour).OnResume();
            }
        }

        public GameState GetCurrentState()
        {
            return state;
        }
    }
}
