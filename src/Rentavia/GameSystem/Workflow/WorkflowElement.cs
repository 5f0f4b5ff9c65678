/*
 * Represents one workflow step tied to a scene. Begin loads that scene unless it is already
 * loaded, either additively or singly with an optional loading screen first. It then pauses or
 * resumes the game and sets cursor visibility from the current element's UseCursor parameter; any
 * exception quits through Root.Workflow.Finish. End may unload the scene, then asks the parent
 * WorkflowSystem to make the element named by NextElement current. The parent either begins that
 * element or finishes when no such element exists.
 */
using UnityEngine;
using Rentavia.GameSystem.Core;
using UnityEngine.SceneManagement;
using Rentavia.GameSystem.Inventory;

namespace Rentavia.GameSystem.Workflow
{
    public class WorkflowElement : Parametrizable
    {
        public string Name = string.Empty;
        public string SceneUsed = string.Empty;
        public bool AdditiveLoad;
        public bool PauseGameOnStart;

        WorkflowSystem parent;

        public WorkflowElement(string name, string sceneUsed, WorkflowSystem parentSystem, bool additiveLoad = false)
        {
            Name = name;
            SceneUsed = sceneUsed;
            parent = parentSystem;
            AdditiveLoad = additiveLoad;
        }

        public void Begin()
        {
            Debug.Log(string.Format("<WorkflowElement> Beginning with {0}.", Name));

            try
            {
                //If was loaded
                if (parent.GetLoadedScenes().Contains(this.SceneUsed))
                {
                    // An already loaded scene, such as one kept by End(true), is only re-entered:
                    // the pause state and cursor are applied again without reloading.
                    if (PauseGameOnStart) Root.GameController.Pause();
                    else Root.GameController.Resume();
                    Cursor.visible = parent.GetCurrentWorkflowElement().GetParameterValue<bool>("UseCursor", false); 
                    return;
                }

                //If not

                //Additive Load
                if (AdditiveLoad) SceneManager.LoadScene(SceneUsed, LoadSceneMode.Additive);
                else //Not additive load
                {
                    //If loading screen
                    if (parent.GetLoadScreenElement() != null && GetParameterValue<bool>("ShowLoadingScreen", false))
                    {
                        // Both loads use Single mode, so SceneUsed replaces the loading scene.
                        SceneManager.LoadScene(parent.GetLoadScreenElement().SceneUsed, LoadSceneMode.Single);
                        Debug.Log("LOADED LOADING SCREEN");
                    }
                    SceneManager.LoadScene(SceneUsed, LoadSceneMode.Single);
                }
                //Paused Game
                if (PauseGameOnStart) Root.GameController.Pause();
                else Root.GameController.Resume();
                Cursor.visible = parent.GetCurrentWorkflowElement().GetParameterValue<bool>("UseCursor", false); 
            }
            catch
            {
                Root.Workflow.Finish();
            }
        }

        public void End(bool keepLoaded = false)
        {
            Debug.Log(string.Format("<WorkflowElement> Ending with {0}.", Name));

            // A scene is unloaded only while another scene is still loaded, so the last loaded
            // scene is never removed.
            if (!keepLoaded && parent.GetLoadedScenes().Count > 1)
            {
                if (!SceneManager.UnloadScene(this.SceneUsed)) Debug.LogWarning("FUUUUUUCKK unload " + this.SceneUsed);
            }

            parent.SetCurrentWorkflowElement(parent.GetWorkflowElement(GetParameterValue<string>("NextElement", string.Empty)));
        }

        public void ChangeScene(string sceneName, bool showLoadingScreen = true)
        {
            // ChangeScene points this element at a new scene without changing which element is
            // current.
            SceneUsed = sceneName;
            if (parent.GetLoadScreenElement() != null && showLoadingScreen) SceneManager.LoadScene(parent.GetLoadScreenElement().SceneUsed, LoadSceneMode.Single);
            SceneManager.LoadScene(this.SceneUsed, LoadSceneMode.Single);
        }
    }
}
