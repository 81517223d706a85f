using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's statics (PlayerPrefs, Time, Input, the scene asked for) are shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected LoadedScene scene;

    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.Requested = null;
    }

    protected T Load<T>() where T : MonoBehaviour
    {
        SceneManager.Requested = null;
        scene = new LoadedScene(typeof(T));
        return (T)scene.Script;
    }

    // Loads the scene again until what the player sees after loading and pressing start is the
    // case wanted, since who comes and which event is drawn are random.
    protected T LoadUntil<T>(Action<T> start, Func<bool> wanted, int tries = 2000) where T : MonoBehaviour
    {
        for (int i = 0; i < tries; i++)
        {
            T script = Load<T>();
            start(script);
            if (wanted())
                return script;
        }
        throw new Xunit.Sdk.XunitException("the case never came");
    }

    protected bool Shown(string name) => scene.Objects[name].activeSelf;
    protected string Text(string name) => scene.Texts[name].text;
    protected string Sprite(string name) => scene.Objects[name].GetComponent<Image>().sprite?.name;
    protected string Asked => SceneManager.Requested;

    protected void Wait(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.1f)
            scene.Frame(0.1f);
    }

    protected void Click() => scene.Frame(0.1f, 0);

    // Presses the named handlers in turn, as "ThreeInOne ThreeInOne done".
    protected void Press(string handlers)
    {
        foreach (string handler in handlers.Split(' '))
            scene.Script.GetType().GetMethod(handler).Invoke(scene.Script, null);
    }

    // Sets what a random draw fills (the visitor, order or event), so that a rule's case is fixed.
    protected void Draw(string field, object value)
    {
        scene.Script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(scene.Script, value);
    }
}
