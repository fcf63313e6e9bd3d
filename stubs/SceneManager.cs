// Stand-in for Unity's scene manager; `scenes` holds the host's scene layouts.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
    public GameObject[] GetRootGameObjects() => SceneManager.roots.ToArray();
}

public static class SceneManager
{
    public static readonly Dictionary<string, Action> scenes = new();
    internal static readonly List<GameObject> roots = new();
    static string active, pending;
    static AsyncOperation loading;

    public static Scene GetActiveScene() => new Scene { name = active };
    public static void LoadScene(string sceneName) => pending = sceneName;
    public static AsyncOperation LoadSceneAsync(string sceneName) => loading = new AsyncOperation { scene = sceneName };

    /// <summary>
    /// An async load reaches 0.9 progress after one frame and switches the next, unlike Unity's
    /// gradual load; unknown names throw here.
    /// </summary>
    internal static void Switch()
    {
        if (loading?.progress >= .9f && loading.allowSceneActivation)
        {
            pending = loading.scene;
            loading = null;
        }
        else if (loading != null) loading.progress = .9f;
        if (pending == null) return;
        active = pending;
        pending = null;
        roots.Clear();
        Time.routines.Clear();
        Time.touching.Clear();
        scenes[active]();
    }
}
