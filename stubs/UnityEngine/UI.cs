// Stand-in for the Unity engine: the UI controls the scripts set, and the scene and event system
// namespaces they name.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class RawImage : Behaviour
    {
        public Texture texture;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Scrollbar : Behaviour
    {
        public float size;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.scene };
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
    }
}
