// Stand-in for the screen and touch (not Unity API): the console front end. It reads commands from a
// text input: click <path>, wait <seconds>, show, quit. After each command it runs one second of game
// time. A click reaches the pointer handlers and the Button as Unity's event system would call them;
// show prints the active objects, their texts and sprites, what is clickable and the sounds playing.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class ConsoleFrontEnd
    {
        public static void Run(TextReader input)
        {
            try
            {
                Play(input);
            }
            finally
            {
                // As at an application's quit.
                PlayerPrefs.Save();
            }
        }

        private static void Play(TextReader input)
        {
            Engine.Run(1);
            string line;
            while ((line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0) continue;
                Console.WriteLine("> " + line);
                var space = line.IndexOf(' ');
                var command = space < 0 ? line : line.Substring(0, space);
                var argument = space < 0 ? "" : line.Substring(space + 1).Trim();
                switch (command)
                {
                    case "quit":
                        return;
                    case "click":
                        try
                        {
                            Click(argument);
                        }
                        catch (Exception e)
                        {
                            Debug.LogError(e);
                        }
                        break;
                    case "wait":
                        if (float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) Engine.Run(seconds);
                        else Console.WriteLine("wait: seconds expected");
                        break;
                    case "show":
                        Show();
                        break;
                    default:
                        Console.WriteLine("unknown command: " + command + " (click <path>, wait <seconds>, show, quit)");
                        break;
                }
                Engine.Run(1);
            }
        }

        internal static string PathOf(GameObject go)
        {
            var path = go.name;
            for (var t = go.transform.parent; t != null; t = t.parent) path = t.gameObject.name + "/" + path;
            return path;
        }

        private static bool Clickable(GameObject go) =>
            go.components.Any(c => c is Behaviour b && b.enabled && !c.destroyed && (c is Button || c is IPointerDownHandler || c is IPointerUpHandler));

        private static string Blocker(GameObject go)
        {
            for (var t = go.transform; t != null; t = t.parent)
            {
                var group = t.GetComponent<CanvasGroup>();
                // A group with interactable off stops the whole click here. In Unity such a group
                // still lets raycasts through and only makes Selectables non-interactable, so
                // pointer handlers under it would still get the press.
                if (group != null && group.enabled && (!group.interactable || !group.blocksRaycasts)) return PathOf(t.gameObject);
            }
            return null;
        }

        /// <summary>As Unity's event system: the enabled handlers of the first object, from the target up, that has any.</summary>
        private static T[] Handlers<T>(GameObject go) where T : class
        {
            for (var t = go.transform; t != null; t = t.parent)
            {
                var handlers = t.gameObject.components.OfType<T>().Where(c => c is Behaviour b && b.enabled).ToArray();
                if (handlers.Length > 0) return handlers;
            }
            return new T[0];
        }

        /// <summary>"path#n" picks the n-th match in drawing order (0 the first) where several objects have that path.</summary>
        private static void Click(string path)
        {
            var index = -1;
            var hash = path.LastIndexOf('#');
            if (hash >= 0)
            {
                int.TryParse(path.Substring(hash + 1), out index);
                path = path.Substring(0, hash);
            }
            var matches = Engine.AllSceneObjects()
                .Where(go => go.activeInHierarchy && Clickable(go) && ("/" + PathOf(go)).EndsWith("/" + path)).ToList();
            var target = index < 0 ? matches.LastOrDefault() : matches.ElementAtOrDefault(index);
            if (target == null)
            {
                Console.WriteLine("click: nothing clickable at " + path);
                return;
            }
            var blocker = Blocker(target);
            if (blocker != null)
            {
                Console.WriteLine("click: " + path + " is blocked by " + blocker);
                return;
            }
            var data = new PointerEventData();
            foreach (var down in Handlers<IPointerDownHandler>(target)) down.OnPointerDown(data);
            foreach (var up in Handlers<IPointerUpHandler>(target)) up.OnPointerUp(data);
            var button = Handlers<Button>(target).FirstOrDefault();
            if (button == null) return;
            if (!button.interactable)
            {
                Console.WriteLine("click: " + path + " is not interactable");
                return;
            }
            // Only the Button's onClick runs for the click. Other IPointerClickHandler components
            // get nothing, while Unity's event system would send the click to the first handler
            // found from the target up.
            button.onClick.Invoke();
        }

        /// <summary>A graphic shows when it and every canvas group above it have some alpha.</summary>
        private static bool Visible(Graphic graphic)
        {
            if (graphic.color.a <= 0) return false;
            for (var t = graphic.transform; t != null; t = t.parent)
            {
                var group = t.GetComponent<CanvasGroup>();
                if (group != null && group.alpha <= 0) return false;
            }
            return true;
        }

        private static void Show()
        {
            foreach (var go in Engine.AllSceneObjects())
            {
                if (!go.activeInHierarchy || go.components.Count < 2) continue;
                var line = PathOf(go);
                if (Clickable(go)) line += Blocker(go) != null || go.GetComponent<Button>() is Button b && !b.interactable ? " [not clickable]" : " [clickable]";
                foreach (var c in go.components)
                {
                    if (c is Graphic graphic && !Visible(graphic)) continue;
                    var text = c is Text t ? t.text : c is TMPro.TMP_Text tmp ? tmp.text : null;
                    if (!string.IsNullOrWhiteSpace(text)) line += " \"" + text.Replace("\n", "\\n") + "\"";
                    if (c is Image image && image.sprite != null) line += " <" + image.sprite.name + ">";
                }
                Console.WriteLine(line);
            }
            foreach (var go in Engine.AllSceneObjects())
            {
                foreach (var source in go.components.OfType<AudioSource>())
                {
                    if (source.isPlaying) Console.WriteLine($"sound {source.clip.name} volume {source.volume.ToString("0.00", CultureInfo.InvariantCulture)}");
                }
            }
        }
    }
}
