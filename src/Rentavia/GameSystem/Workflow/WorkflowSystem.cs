/*
 * Holds the workflow: a list of named elements, a root element, the element currently running and
 * an optional loading-screen element. Start makes the root current, and each
 * SetCurrentWorkflowElement call begins the given element. Passing null, as End does when
 * NextElement names no element, quits the application through Finish. Elements are found by name
 * with a linear search that returns the first match.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Rentavia.GameSystem.Core;
using Rentavia.GameSystem;
using Rentavia.GameSystem.Game;
using Rentavia.GameSystem.Inventory;

namespace Rentavia.GameSystem.Workflow
{
    public class WorkflowSystem : Parametrizable
    {
        List<WorkflowElement> tree = new List<WorkflowElement>();
        WorkflowElement root_element;
        WorkflowElement current_element;
        WorkflowElement loadscreen_element;

        public WorkflowSystem(WorkflowElement rootElement)
        {
            root_element = rootElement;
            tree = new List<WorkflowElement>();
        }

        public void Start()
        {
            Debug.Log("<WorkflowSystem> Started");
            // With no root set, Start does nothing and no element becomes current.
            if (root_element != null) SetCurrentWorkflowElement(root_element);
        }

        public void Finish()
        {
            Debug.Log("<WorkflowSystem> Finished");
            Application.Quit();
        }

        public WorkflowElement AddWorkflowElement(string name, string sceneUsed)
        {
            tree.Add(new WorkflowElement(name, sceneUsed, this));
            // The new element is returned so callers can set its flags and parameters. Duplicate
            // names are accepted, but lookups find only the first one.
            return tree[tree.Count - 1];
        }

        public void RemoveWorkflowElement(string name)
        {
            // Removes only the first element with that name; an unknown name does nothing.
            if (GetWorkflowElement(name) != null) tree.Remove(GetWorkflowElement(name));
        }

        public void ClearWorkflowElements()
        {
            tree.Clear();
        }

        public WorkflowElement GetWorkflowElement(string name)
        {
            foreach (WorkflowElement e in tree)
            {
                if (e.Name == name) return e;
            }
            return null;
        }

        public WorkflowElement GetCurrentWorkflowElement()
        {
            return current_element;
        }

        public void SetCurrentWorkflowElement(WorkflowElement element)
        {
            if (element != null)
            {
                current_element = element;
                current_element.Begin();

                //Print Loaded Scenes
                Debug.LogWarning("LoadedScenes:");
                foreach (string name in GetLoadedScenes())
                {
                    Debug.LogWarning("-" + name);
                }
            }
            else
            {
                Finish();
            }
        }

        public void SetRootWorkflowElement(WorkflowElement element)
        {
            root_element = element;
        }

        public List<string> GetLoadedScenes()
        {
            List<string> loaded_scenes = new List<string>();

            for (int i = 0; i < SceneManager.sceneCount; i++)
            {
                // Only fully loaded scenes are listed, so Begin and End treat a scene that is
                // still loading as not loaded.
                if (SceneManager.GetSceneAt(i).isLoaded) loaded_scenes.Add(SceneManager.GetSceneAt(i).name);
            }

            return loaded_scenes;
        }

        public void SetLoadScreenElement(WorkflowElement element)
        {
            loadscreen_element = element;
        }

        public WorkflowElement GetLoadScreenElement()
        {
            return loadscreen_element;
        }
    }
}
