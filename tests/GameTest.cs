using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the example does: the scene from GameScene, on fresh PlayerPrefs,
// after one frame.
public abstract class GameTest : IDisposable
{
    readonly string prefsFile = Path.GetTempFileName();

    protected GameTest()
    {
        Restart();
    }

    public void Dispose()
    {
        PlayerPrefs.Save();
        File.Delete(prefsFile);
    }

    protected void Restart(bool withDeleteAll = false)
    {
        Engine.Clear(prefsFile);
        if (withDeleteAll) new GameObject("Reset").AddComponent<deleteAll>();
        GameScene.Build();
        Engine.Frame();
    }

    protected static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    protected static T Get<T>(string name) => Find(name).GetComponent<T>();

    protected static void Click(string name, string method) => Find(name).SendMessage(method);

    protected static string Label(string name) => Get<Text>(name).text;

    protected static CoinManager Totals => Get<CoinManager>("MainCamera");

    protected static GamePlayManager Run => Get<GamePlayManager>("MainCamera");

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    protected static void Drag(float fromX, float toX)
    {
        Engine.Press(fromX, 960);
        Engine.Frame();
        Engine.Move(toX, 960);
        Engine.Frame();
    }
}
