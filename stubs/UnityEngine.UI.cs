// Part of the Unity stand-in (see UnityEngine.cs): the UI and scene types that src/ calls.
namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
    public class Image : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name)
        {
            Engine.scene.Clear();
            Engine.Log("loads scene " + name);
        }
    }
}
