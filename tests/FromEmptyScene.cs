using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The engine's state is static, as Unity's is: each test starts from an empty scene and empty PlayerPrefs.
public abstract class FromEmptyScene
{
    protected FromEmptyScene() { Engine.Reset(); }

    protected static void Frames(int count) { for (int i = 0; i < count; i++) Engine.Step(); }

    // The example's objects on the given store, once the game scene has had its first frame.
    protected static FingerManager StartGame(string store)
    {
        Program.Start(store);
        Engine.Step();
        return GameObject.Find("GameManager").GetComponent<FingerManager>();
    }

    protected static bool Logged(string text) { return Debug.lines.Exists(line => line.Contains(text)); }

    protected static List<GameObject> Containers() { return Engine.objects.FindAll(go => go.name == "Container(Clone)"); }
}
