// Stand-in for the Unity engine (not Unity's code): the UI components, their events, the event
// system and the scene manager, as far as the game's scripts use them. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        readonly List<(Object target, string method, object[] args)> persistent = new List<(Object, string, object[])>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        /// <summary>Host surface: a call set in the inspector, which a copy of the object keeps.</summary>
        public void AddPersistentListener(Object target, string method, params object[] args) => persistent.Add((target, method, args));

        public void Invoke()
        {
            foreach (var (target, method, args) in persistent.ToList())
            {
                MethodInfo m = target.GetType().GetMethods().First(x => x.Name == method && x.GetParameters().Length == args.Length);
                try { m.Invoke(target, args); }
                catch (TargetInvocationException e) { Host.Error(e.InnerException); }
            }
            foreach (UnityAction call in listeners.ToList())
            {
                try { call(); }
                catch (Exception e) { Host.Error(e); }
            }
        }

        internal UnityEvent Copy(Func<Object, Object> remap)
        {
            UnityEvent copy = (UnityEvent)Activator.CreateInstance(GetType());
            foreach (var (target, method, args) in persistent) copy.persistent.Add((remap(target), method, args));
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        float fill = 1f;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
        /// <summary>The placeholder sprites have no pixels, so the size stays as it is.</summary>
        public void SetNativeSize() { }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        float current;
        public float value { get => current; set => current = Mathf.Clamp01(value); }
    }

    public class Toggle : Selectable
    {
        public bool isOn = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        static EventSystem instance;
        /// <summary>
        /// This creates an EventSystem on first use, where Unity gives null when no event system
        /// exists.
        /// </summary>
        public static EventSystem current => instance ??= new EventSystem();
        /// <summary>
        /// This is always null, while Unity returns whichever object is currently selected.
        /// </summary>
        public GameObject currentSelectedGameObject => null;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static int sceneCountInBuildSettings => Host.scenes.Count;
        public static Scene GetActiveScene() => new Scene { buildIndex = Host.activeScene };
        /// <summary>Carried out at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Host.LoadScene(sceneBuildIndex);
    }
}
