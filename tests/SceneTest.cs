/*
 * Base for xUnit tests that touch global game state: the constructor resets prefs, the scene, app
 * identity, input and the PlayerPrefsKey statics, then captures console output in Speaker until
 * Dispose restores it; xUnit builds a fresh instance per test.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from empty prefs, an empty scene and the scripts' statics as the game starts.
public abstract class SceneTest : IDisposable
{
    /// <summary>
    /// Field initializers run before the constructor's SetOut, so this holds the real writer for
    /// Dispose.
    /// </summary>
    private readonly TextWriter consoleOut = Console.Out;
    protected readonly StringWriter Speaker = new StringWriter();

    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Time.UnloadScene();
        Application.productName = string.Empty;
        Application.identifier = string.Empty;
        Input.mousePosition = new Vector3();
        Input.touches = new Touch[0];
        PlayerPrefsKey.PlayerIsSleep = false;
        PlayerPrefsKey.PlayerStateChange = null;
        PlayerPrefsKey.MoreCloseTime = -1f;
        PlayerPrefsKey.changeRoomNumber = 0;
        PlayerPrefsKey.changeRoomShowAdsNumber = 0;
        Console.SetOut(Speaker);
    }

    public void Dispose()
    {
        Console.SetOut(consoleOut);
    }

    protected static AudioClip Clip(string name, float length = 1f)
    {
        return new AudioClip { name = name, length = length };
    }

    protected static Collider ColliderAt(float x, float y)
    {
        Collider collider = new GameObject("Button").AddComponent<Collider>();
        // Bounds form a 20-unit square around the point, e.g. ColliderAt(100, 50) spans 90..110 by
        // 40..60.
        collider.screenMin = new Vector3(x - 10, y - 10, 0);
        collider.screenMax = new Vector3(x + 10, y + 10, 0);
        return collider;
    }
}
