using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

namespace GameStart
{
    /// <summary>
    /// The start: does Unity's part (places the first scene, runs frames) and reads typed commands,
    /// one a line, from standard input.
    /// </summary>
    public static class Launcher
    {
        public static int Main(string[] args)
        {
            string scene = Scenes.Login;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--replies") StartServer(args[i + 1]);
                if (args[i] == "--scene") scene = args[i + 1];
            }
            Scenes.Register();
            Scenes.Place(scene);
            Engine.RunFrame();
            string line;
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                Console.WriteLine("> " + line);
                if (line == "quit") break;
                try
                {
                    Run(line);
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + e.Message);
                }
            }
            if (s_server != null) s_server.Dispose();
            return 0;
        }

        static GameServer.Server s_server;

        static void StartServer(string repliesFile)
        {
            s_server = GameServer.Server.Run(repliesFile);
        }

        /// <summary>Runs one typed command; input and taps are followed by one frame, as on a device.</summary>
        public static void Run(string line)
        {
            string[] parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            string cmd = parts[0];
            string arg = parts.Length > 1 ? parts[1] : null;
            string rest = parts.Length > 2 ? parts[2] : null;
            switch (cmd)
            {
                case "frames": RunFrames(int.Parse(arg)); return;
                case "wait": RunFrames((int)Math.Round(Num(arg) / Engine.FrameStep)); return;
                case "show": Show(FindComponent(arg)); return;
                case "tap": Tap(arg, rest); break;
                case "input": SetMember(arg, rest); break;
                case "toggle": SetMember(arg, rest == "on"); break;
                case "mouse":
                    string[] m = rest.Split(' ');
                    if (m.Length == 3) Input.SetMousePosition(new Vector3(Num(m[1]), Num(m[2]), 0));
                    Input.SetMouseButton(int.Parse(arg), m[0] == "down");
                    break;
                case "key": Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), arg), rest == "down"); break;
                case "axis":
                    int space = line.LastIndexOf(' ');
                    Input.SetAxis(line.Substring(5, space - 5).Trim(), Num(line.Substring(space + 1)));
                    break;
                case "send": Send(arg, rest); break;
                case "platform":
                    string[] answer = rest.Split(new[] { ' ' }, 2);
                    PlatformSdk.Sdk.DeviceAnswer(arg, int.Parse(answer[0]), answer.Length > 1 ? answer[1] : "{}");
                    break;
                default: throw new ArgumentException("unknown command " + cmd);
            }
            Engine.RunFrame();
        }

        /// <summary>Frames take their time on the clock, as on a device, so the server's replies come in between.</summary>
        static void RunFrames(int n)
        {
            for (int i = 0; i < n && !Engine.QuitRequested; i++)
            {
                Engine.RunFrame();
                Thread.Sleep((int)(Engine.FrameStep * 1000));
            }
        }

        static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        static void Send(string type, string json)
        {
            if (s_server == null) throw new InvalidOperationException("no server: start with --replies FILE");
            Console.WriteLine("sent to " + s_server.Push(type, json) + " client(s)");
        }

        /// <summary>
        /// The placed component of that type name, active or not; "Type#N" names the N-th shown
        /// object carrying it, from 1, in placement order (list rows copied from a template).
        /// </summary>
        public static Component FindComponent(string typeName)
        {
            int hash = typeName.IndexOf('#');
            int nth = hash < 0 ? 0 : int.Parse(typeName.Substring(hash + 1));
            if (hash >= 0) typeName = typeName.Substring(0, hash);
            foreach (GameObject go in Engine.AllGameObjects())
            {
                if (nth > 0 && !go.activeInHierarchy) continue;
                foreach (Component c in go.GetComponents<Component>())
                {
                    if (c.GetType().Name != typeName) continue;
                    if (nth <= 1) return c;
                    nth--;
                    break;
                }
            }
            throw new ArgumentException(hash < 0 ? "nothing placed has a " + typeName : "fewer shown objects have a " + typeName);
        }

        /// <summary>What a wired NGUI button does: the message goes to the component's object; each word after the method is its next argument.</summary>
        static void Tap(string target, string arg)
        {
            string[] args = arg == null ? new string[0] : arg.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int dot = target.IndexOf('.');
            Component c = FindComponent(target.Substring(0, dot));
            string method = target.Substring(dot + 1);
            MethodInfo mi = Array.Find(c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic),
                m => m.Name == method && m.GetParameters().Length == args.Length);
            if (mi == null) throw new ArgumentException(target + " takes no call with " + args.Length + " argument(s)");
            object[] values = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                Type pt = mi.GetParameters()[i].ParameterType;
                values[i] = pt == typeof(GameObject) ? FindObject(c.transform, args[i])
                    : pt.IsEnum ? Enum.Parse(pt, args[i]) : Convert.ChangeType(args[i], pt, CultureInfo.InvariantCulture);
            }
            if (mi.IsStatic)
            {
                // A button wired to a static method calls it as it is.
                try { mi.Invoke(null, values); }
                catch (TargetInvocationException e) { throw e.InnerException; }
                return;
            }
            if (!c.gameObject.activeInHierarchy || values.Length > 1)
            {
                // A button on another screen wired to this one's method reaches it all the same; a
                // button's EventDelegate with several parameters calls the method with them.
                if (!c.gameObject.activeInHierarchy) Console.WriteLine(c.GetType().Name + " was hidden");
                try { mi.Invoke(c, values); }
                catch (TargetInvocationException e) { throw e.InnerException; }
                return;
            }
            UICamera.Notify(c.gameObject, method, values.Length == 0 ? null : values[0]);
        }

        /// <summary>The placed object of that name: under the component's object first, else anywhere.</summary>
        static GameObject FindObject(Transform under, string name)
        {
            foreach (Transform t in under.GetComponentsInChildren<Transform>(true))
                if (t.name == name) return t.gameObject;
            foreach (GameObject go in Engine.AllGameObjects())
                if (go.name == name) return go;
            throw new ArgumentException("nothing placed is named " + name);
        }

        /// <summary>Types into a UIInput field, or turns a UIToggle field on or off.</summary>
        static void SetMember(string target, object value)
        {
            int dot = target.IndexOf('.');
            Component c = FindComponent(target.Substring(0, dot));
            FieldInfo f = c.GetType().GetField(target.Substring(dot + 1), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object widget = f.GetValue(c);
            if (widget is UIInput input) input.value = (string)value;
            else if (widget is UIToggle toggle) toggle.value = (bool)value;
            else throw new ArgumentException(target + " is neither a UIInput nor a UIToggle");
        }

        /// <summary>Prints the active labels, sprites and toggles under the component's object.</summary>
        public static void Show(Component c)
        {
            if (!c.gameObject.activeInHierarchy)
            {
                Console.WriteLine(c.GetType().Name + " is hidden");
                return;
            }
            StringBuilder sb = new StringBuilder();
            ShowTree(c.transform, c.gameObject.name, sb);
            Console.Write(sb.ToString());
        }

        static void ShowTree(Transform t, string path, StringBuilder sb)
        {
            if (!t.gameObject.activeSelf) return;
            foreach (Component c in t.GetComponents<Component>())
            {
                if (c is Behaviour b && !b.enabled) continue;
                if (c is UILabel label) sb.AppendLine("  label " + path + ": " + label.text);
                else if (c is UISprite sprite) sb.AppendLine("  sprite " + path + ": " + sprite.spriteName + (sprite.fillAmount < 1f ? " (fill " + sprite.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) + ")" : ""));
                else if (c is UIToggle toggle) sb.AppendLine("  toggle " + path + ": " + (toggle.value ? "on" : "off"));
            }
            foreach (Transform child in t) ShowTree(child, path + "/" + child.name, sb);
        }
    }
}
