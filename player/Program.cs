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

        public static void Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            Application.quitting += () => quit = true;
            Scenes.Load("Mainscenes");
            string line;
            while (!quit && (line = Console.ReadLine()) != null)
            {
                try
                {
                    Run(line);
                }
                catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
                {
                    Console.WriteLine("cannot read \"" + line + "\": " + e.Message);
                }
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
                    Button button = Active<Button>(rest);
                    if (button == null)
                    {
                        return;
                    }
                    button.onClick.Invoke();
                    break;
                case "tap":
                    Transform tapped = Active<Transform>(rest);
                    if (tapped == null)
                    {
                        return;
                    }
                    Send(tapped.gameObject, "OnMouseUpAsButton");
                    break;
                case "trigger":
                    Transform trigger = Active<Transform>(words[1]);
                    Collider other = Active<Collider>(last);
                    if (trigger == null || other == null)
                    {
                        return;
                    }
                    Send(trigger.gameObject, "OnTriggerEnter", other);
                    break;
                case "found":
                case "lost":
                    TrackableBehaviour trackable = Active<TrackableBehaviour>(rest);
                    if (trackable == null)
                    {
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
                    Input.touches = Fingers(TouchPhase.Began, 200f);
                    Engine.Frame();
                    Input.touches = Fingers(TouchPhase.Moved, 200f + Number(words[1]));
                    break;
                case "scroll":
                    Input.axes["Mouse ScrollWheel"] = Number(words[1]);
                    break;
                case "swipe":
                case "move":
                case "send":
                    Transform target = Active<Transform>(words[1]);
                    if (target == null)
                    {
                        return;
                    }
                    if (words[0] == "swipe")
                    {
                        Swipe(target.gameObject, Number(words[2]));
                    }
                    else if (words[0] == "move")
                    {
                        target.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                    }
                    else
                    {
                        target.gameObject.SendMessage(words[2], words.Length > 3 ? words[3] : null);
                    }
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
                case "pose":
                    Transform posed = Active<Transform>(rest);
                    if (posed == null)
                    {
                        return;
                    }
                    Renderer renderer = posed.GetComponent<Renderer>();
                    Vector3 at = posed.position, turned = posed.eulerAngles;
                    string pose = posed.name + " at " + Numbers(at.x, at.y, at.z) + " turned " + Numbers(turned.x, turned.y, turned.z);
                    if (renderer)
                    {
                        Vector2 offset = renderer.material.GetTextureOffset("_MainTex");
                        pose += " offset " + Numbers(offset.x, offset.y);
                    }
                    Console.WriteLine(pose);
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

        /// <summary>The component T on the active object NAME; when there is none, says so.</summary>
        static T Active<T>(string name) where T : Component
        {
            GameObject o = GameObject.Find(name);
            T found = o ? o.GetComponent<T>() : null;
            if (found == null)
            {
                Console.WriteLine("no active " + typeof(T).Name + " " + name);
            }
            return found;
        }

        static float Number(string word)
        {
            return float.Parse(word, CultureInfo.InvariantCulture);
        }

        static string Numbers(params float[] values)
        {
            return "(" + string.Join(", ", Array.ConvertAll(values, f => f.ToString("0.00", CultureInfo.InvariantCulture))) + ")";
        }

        /// <summary>Two fingers on the screen's middle row, SPREAD pixels apart.</summary>
        static Touch[] Fingers(TouchPhase phase, float spread)
        {
            return new[]
            {
                new Touch { phase = phase, position = new Vector2(960 - spread / 2, 540) },
                new Touch { phase = phase, position = new Vector2(960 + spread / 2, 540) }
            };
        }

        /// <summary>Calls the method on every enabled script of the object.</summary>
        static void Send(GameObject o, string method, params object[] args)
        {
            foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour>())
            {
                if (b.enabled)
                {
                    Engine.Call(b, method, args);
                }
            }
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
