// Plain stand-in for what the Unity engine does when a scene loads and runs: the script is put on a
// new GameObject, each [SerializeField] field is filled as a scene file would fill it, Start runs,
// and each frame sets Time.deltaTime and runs Update.
using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;

namespace UnityEngine
{
    public class LoadedScene
    {
        // Enough entries for the calendar's days and every bar index.
        const int ArrayLength = 30;
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public MonoBehaviour Script { get; }
        // Each created object and text by its field name; array entries as "name[i]".
        public Dictionary<string, GameObject> Objects { get; } = new Dictionary<string, GameObject>();
        public Dictionary<string, TMP_Text> Texts { get; } = new Dictionary<string, TMP_Text>();

        public LoadedScene(Type scriptType)
        {
            Script = (MonoBehaviour)new GameObject(scriptType.Name).Component(scriptType);
            foreach (FieldInfo field in scriptType.GetFields(Members))
            {
                if (field.IsDefined(typeof(SerializeField)))
                    field.SetValue(Script, Fill(field.FieldType, field.Name));
            }
            Run("Start");
        }

        object Fill(Type type, string name)
        {
            if (type == typeof(GameObject))
                return Objects[name] = new GameObject(name);
            if (type == typeof(GameObject[]))
            {
                GameObject[] array = new GameObject[ArrayLength];
                for (int i = 0; i < array.Length; i++)
                    array[i] = (GameObject)Fill(typeof(GameObject), name + "[" + i + "]");
                return array;
            }
            if (type == typeof(TMP_Text))
                return Texts[name] = new TMP_Text();
            if (type == typeof(Sprite))
                return new Sprite { name = name };
            if (type == typeof(AudioClip))
                return new AudioClip { name = name };
            if (type == typeof(float))
                return 1f;
            throw new NotSupportedException(name + ": " + type.Name);
        }

        // One frame; a mouse button or key given here is down during this frame only.
        public void Frame(float deltaTime, int mouseButton = -1, KeyCode key = KeyCode.None)
        {
            Time.deltaTime = deltaTime;
            Input.mouseButtonDown = mouseButton;
            Input.keyDown = key;
            Run("Update");
            Input.mouseButtonDown = -1;
            Input.keyDown = KeyCode.None;
        }

        void Run(string method)
        {
            Script.GetType().GetMethod(method, Members, Type.EmptyTypes)?.Invoke(Script, null);
        }
    }
}
