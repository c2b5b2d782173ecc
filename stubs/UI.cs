// Stand-in for Unity's UI and scene manager, not Unity itself: only what src/ calls.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> calls = new List<Action>();

            public void AddListener(Action call)
            {
                calls.Add(call);
            }

            public void Invoke()
            {
                foreach (Action call in calls.ToArray())
                {
                    call();
                }
            }
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is built on the next frame, from the builder that the start registered.
        public static void LoadScene(string sceneName)
        {
            Host.NextScene = sceneName;
        }
    }
}
