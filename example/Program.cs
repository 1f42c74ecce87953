using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Starts the game at "splash" and plays one typed command a line, until quit or the end of input:
/// click METHOD, tap TAG, wait SECONDS, hold KEY SECONDS. After each it prints the scene and what
/// every shown canvas holds.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null && Run(line))
        {
        }
    }

    public static void Start()
    {
        Scenes.Register();
        Engine.Load("splash");
        Engine.Frame();
        Console.WriteLine(Screen());
    }

    /// <summary>
    /// Plays one command; false once the game is over or quit is typed.
    /// </summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return true;
        switch (words[0])
        {
            case "quit":
                return false;
            case "click" when words.Length == 2:
                Click(words[1]);
                break;
            case "tap" when words.Length == 2:
                GameObject target = GameObject.FindWithTag(words[1]);
                if (target == null)
                {
                    Console.WriteLine("nothing tagged " + words[1] + " is here");
                    return true;
                }
                Vector3 point = Camera.main.WorldToScreenPoint(target.transform.position);
                Engine.Touch(new Vector2(point.x, point.y));
                Engine.Frame();
                break;
            case "wait" when words.Length == 2:
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "hold" when words.Length == 3:
                Engine.HoldKey(words[1], true);
                Engine.Run(float.Parse(words[2], CultureInfo.InvariantCulture));
                Engine.HoldKey(words[1], false);
                break;
            default:
                Console.WriteLine("commands: click METHOD, tap TAG, wait SECONDS, hold KEY SECONDS, quit");
                return true;
        }
        if (!Engine.quit)
            Console.WriteLine(Screen());
        return !Engine.quit;
    }

    // A button press calls the public method of that name on a behaviour of the scene; the game
    // then plays on to the next frame, and where that loaded a new scene, to its first.
    static void Click(string method)
    {
        foreach (MonoBehaviour behaviour in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            MethodInfo handler = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes);
            if (handler != null)
            {
                handler.Invoke(behaviour, null);
                Engine.Frame();
                if (!Engine.quit && behaviour == null)
                    Engine.Frame();
                return;
            }
        }
        Console.WriteLine("no button calls " + method + " here");
    }

    public static string Screen()
    {
        var screen = new StringBuilder("scene: " + SceneManager.GetActiveScene().name);
        foreach (Canvas canvas in UnityEngine.Object.FindObjectsOfType<Canvas>())
        {
            if (!canvas.enabled)
                continue;
            screen.Append('\n').Append(canvas.name).Append(':');
            foreach (Behaviour item in canvas.GetComponentsInChildren<Behaviour>())
                if (item is Text text)
                    screen.Append(' ').Append(item.name).Append('=').Append(text.text);
                else if (item is RawImage image)
                    screen.Append(' ').Append(item.name).Append('=').Append(!image.enabled ? "hidden" : image.texture == null ? "shown" : image.texture.name);
                else if (item is Button button)
                    screen.Append(' ').Append(item.name).Append('=').Append(button.interactable ? "button" : "disabled");
                else if (item is Scrollbar bar)
                    screen.Append(' ').Append(item.name).Append('=').Append(bar.size.ToString(CultureInfo.InvariantCulture));
        }
        return screen.ToString();
    }
}
