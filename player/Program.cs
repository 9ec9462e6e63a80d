/*
 * The start: the host's part of the engine. It registers the placeholder assets and the four
 * scenes, loads Mainscenes, then reads typed commands, one a line, runs the frames they need and
 * prints what happens (the engine stand-in prints sounds, pages opened, scene loads and logs).
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vuforia;

namespace Player
{
    public static class Program
    {
        static bool quit;
        static float spread = 200f;

        public static void Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            Application.quitting += () => quit = true;
            Scenes.Load("Mainscenes");
            string line;
            while (!quit && (line = Console.ReadLine()) != null)
            {
                Run(line);
            }
        }

        /// <summary>Runs one typed command; see the README for the list.</summary>
        public static void Run(string line)
        {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return;
            }
            string rest = words.Length > 1 ? string.Join(" ", words, 1, words.Length - 1) : "";
            string last = words.Length > 2 ? string.Join(" ", words, 2, words.Length - 2) : "";
            switch (words[0])
            {
                case "click":
                    Button button = Find(rest) ? Find(rest).GetComponent<Button>() : null;
                    if (!button)
                    {
                        Console.WriteLine("no active button " + rest);
                        return;
                    }
                    button.onClick.Invoke();
                    break;
                case "tap":
                    if (!Send(rest, "OnMouseUpAsButton"))
                    {
                        return;
                    }
                    break;
                case "trigger":
                    Collider other = Find(last) ? Find(last).GetComponent<Collider>() : null;
                    if (!other)
                    {
                        Console.WriteLine("no active collider " + last);
                        return;
                    }
                    if (!Send(words[1], "OnTriggerEnter", other))
                    {
                        return;
                    }
                    break;
                case "found":
                case "lost":
                    TrackableBehaviour trackable = Find(rest) ? Find(rest).GetComponent<TrackableBehaviour>() : null;
                    if (!trackable)
                    {
                        Console.WriteLine("no image target " + rest);
                        return;
                    }
                    trackable.SetStatus(words[0] == "found" ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
                    break;
                case "scan":
                    EasyCodeScanner.Read(rest);
                    break;
                case "key":
                    Input.keyDown = (KeyCode)Enum.Parse(typeof(KeyCode), rest, true);
                    break;
                case "drag":
                    Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(960, 540) } };
                    Input.mouseButtons[1] = true;
                    Input.axes["Mouse X"] = Number(words[1]);
                    Input.axes["Mouse Y"] = Number(words[2]);
                    break;
                case "pinch":
                    spread += Number(words[1]);
                    Input.touches = new[]
                    {
                        new Touch { phase = TouchPhase.Moved, position = new Vector2(960 - spread / 2, 540) },
                        new Touch { phase = TouchPhase.Moved, position = new Vector2(960 + spread / 2, 540) }
                    };
                    break;
                case "scroll":
                    Input.axes["Mouse ScrollWheel"] = Number(words[1]);
                    break;
                case "swipe":
                    if (!Find(words[1]))
                    {
                        Console.WriteLine("no active object " + words[1]);
                        return;
                    }
                    Swipe(Find(words[1]), Number(words[2]));
                    break;
                case "move":
                    if (!Find(words[1]))
                    {
                        Console.WriteLine("no active object " + words[1]);
                        return;
                    }
                    Find(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                    break;
                case "send":
                    if (!Find(words[1]))
                    {
                        Console.WriteLine("no active object " + words[1]);
                        return;
                    }
                    Find(words[1]).SendMessage(words[2], words.Length > 3 ? words[3] : null);
                    break;
                case "wait":
                    for (int i = (int)Math.Round(Number(words[1]) * 30); i > 1; i--)
                    {
                        Engine.Frame();
                    }
                    break;
                case "show":
                    Show();
                    return;
                case "quit":
                    quit = true;
                    return;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    return;
            }
            Engine.Frame();
            Input.Reset();
        }

        static GameObject Find(string name)
        {
            return GameObject.Find(name);
        }

        static float Number(string word)
        {
            return float.Parse(word, CultureInfo.InvariantCulture);
        }

        /// <summary>Calls the method on every enabled script of the active object NAME.</summary>
        static bool Send(string name, string method, params object[] args)
        {
            GameObject o = Find(name);
            if (!o)
            {
                Console.WriteLine("no active object " + name);
                return false;
            }
            foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour>())
            {
                if (b.enabled)
                {
                    Engine.Call(b, method, args);
                }
            }
            return true;
        }

        static void Swipe(GameObject o, float dx)
        {
            PointerEventData drag = new PointerEventData { delta = new Vector2(dx, 0) };
            foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour>())
            {
                (b as IBeginDragHandler)?.OnBeginDrag(drag);
                (b as IDragHandler)?.OnDrag(drag);
                (b as IEndDragHandler)?.OnEndDrag(drag);
            }
        }

        /// <summary>Lists the active objects as a tree, with texts, slider values, buttons,
        /// playing clips and switched-off cameras.</summary>
        static void Show()
        {
            foreach (GameObject o in Engine.Objects())
            {
                if (o.transform.parent == null)
                {
                    Show(o.transform, 0);
                }
            }
        }

        static void Show(Transform t, int depth)
        {
            GameObject o = t.gameObject;
            if (!o.activeInHierarchy)
            {
                return;
            }
            StringBuilder line = new StringBuilder(new string(' ', depth * 2)).Append(o.name);
            if (o.GetComponent<Button>()) line.Append(" [button]");
            if (o.GetComponent<Text>()) line.Append(" \"").Append(o.GetComponent<Text>().text).Append('"');
            if (o.GetComponent<Slider>()) line.Append(" [slider ").Append(o.GetComponent<Slider>().value.ToString("0.##", CultureInfo.InvariantCulture)).Append(']');
            if (o.GetComponent<Camera>() && !o.GetComponent<Camera>().enabled) line.Append(" [camera off]");
            if (o.GetComponent<AudioSource>()) line.Append(" [volume ").Append(o.GetComponent<AudioSource>().volume.ToString(CultureInfo.InvariantCulture)).Append(']');
            Animation a = o.GetComponent<Animation>();
            foreach (AnimationState clip in a ? (System.Collections.IEnumerable)a : new AnimationState[0])
            {
                if (a.IsPlaying(clip.name)) line.Append(" [playing ").Append(clip.name).Append(']');
            }
            Console.WriteLine(line);
            for (int i = 0; i < t.childCount; i++)
            {
                Show(t.GetChild(i), depth + 1);
            }
        }
    }
}
