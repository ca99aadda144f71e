// Stand-in for the Unity player: what a player sees on the screen (texts, buttons, fields, toggles), and finding an object by path.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ui.Widgets;
using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
    public static class Inspector
    {
        // The screens on the canvases, bottom to top, each as "# path" and one line per visible thing on it,
        // with the path from the screen: `Name: "text"`, `Name: button "label"`, `input "text"`, `toggle on`, `slider 0.5`,
        // `switch on` (the game's own on/off switch, ToggleView), `image sprite` (an image showing a named sprite).
        // Objects moved off the screen or faded out are left out.
        public static string Show()
        {
            var sb = new StringBuilder();
            foreach (var screen in Screens())
            {
                var graphics = screen.GetComponentsInChildren<Graphic>();
                if (graphics.Length > 0 && graphics.All(Faded)) continue;
                sb.Append("# ").Append(PathOf(screen.transform)).Append('\n');
                var lines = new List<string>();
                foreach (var child in Children(screen.transform)) Describe(child.Key, child.Value, lines);
                foreach (var line in lines) sb.Append("  ").Append(line).Append('\n');
            }
            return sb.ToString();
        }

        // The objects placed on the scene's canvases (the screens, popups, dock and bar), in drawing order.
        public static List<GameObject> Screens()
        {
            var all = new List<GameObject>();
            foreach (var root in EngineLoop.RootObjects)
                if (root.activeInHierarchy && IsContainer(root.transform)) Collect(root.transform, all);
            return all.Select((go, i) => new KeyValuePair<GameObject, int>(go, i))
                .OrderBy(p => SortOrder(p.Key)).ThenBy(p => p.Value).Select(p => p.Key).ToList();
        }

        static void Collect(Transform canvas, List<GameObject> screens)
        {
            foreach (Transform t in canvas)
            {
                if (!t.gameObject.activeSelf) continue;
                if (IsContainer(t)) Collect(t, screens);
                else if (OnScreen(t)) screens.Add(t.gameObject);
            }
        }

        // A canvas of the scene that holds the screens: a root canvas, or one under it that is only a canvas.
        static bool IsContainer(Transform t)
        {
            if (t.GetComponent<Canvas>() == null) return false;
            return t.parent == null || t.parent.GetComponentInParent<Canvas>() == null
                || t.GetComponents<Component>().All(c => c is Transform || c is Canvas || c is GraphicRaycaster || c is CanvasScaler);
        }

        static int SortOrder(GameObject go)
        {
            var c = go.GetComponent<Canvas>();
            return c != null && c.overrideSorting ? c.sortingOrder : 0;
        }

        static void Describe(Transform t, string path, List<string> lines)
        {
            var go = t.gameObject;
            if (!go.activeSelf || !OnScreen(t)) return;
            var group = go.GetComponent<CanvasGroup>();
            if (group != null && group.enabled && group.alpha <= 0f) return;
            var graphic = go.GetComponent<Graphic>();
            if (graphic != null && Faded(graphic)) return;
            var button = go.GetComponent<Button>();
            var input = go.GetComponent<InputField>();
            var toggle = go.GetComponent<Toggle>();
            var slider = go.GetComponent<Slider>();
            var switchView = go.GetComponent<ToggleView>();
            var text = go.GetComponent<Text>();
            var image = go.GetComponent<Image>();
            if (input != null) lines.Add(path + ": input \"" + input.text + "\"" + Disabled(input));
            else if (button != null)
            {
                // Its label: the texts and icons inside it that belong to no control nested in it.
                var label = string.Join(" ", go.GetComponentsInChildren<Text>().Where(x => Owner(x) == button && x.text.Trim() != "" && !Faded(x))
                    .Select(x => Quote(x.text)).ToArray());
                var icons = go.GetComponentsInChildren<Image>().Where(i => Owner(i) == button && i.sprite != null && !Faded(i))
                    .Select(i => i.sprite.name).Distinct().ToArray();
                lines.Add(path + ": button" + (label == "" ? "" : " " + label) + (icons.Length == 0 ? "" : " [" + string.Join(", ", icons) + "]") + Disabled(button));
            }
            else if (toggle != null) lines.Add(path + ": toggle " + (toggle.isOn ? "on" : "off") + Disabled(toggle));
            else if (slider != null) lines.Add(path + ": slider " + slider.value.ToString(System.Globalization.CultureInfo.InvariantCulture) + Disabled(slider));
            else if (switchView != null) lines.Add(path + ": switch " + (switchView.IsOn() ? "on" : "off"));
            else if (Owner(go.transform) is Button) { }
            else if (text != null && text.text.Trim() != "") lines.Add(path + ": " + Quote(text.text));
            else if (image != null && image.sprite != null) lines.Add(path + ": image " + image.sprite.name);
            if (input == null) foreach (var child in Children(t)) Describe(child.Key, path + "/" + child.Value, lines);
        }

        // The control (button, toggle, field) that a part of the screen belongs to: the nearest one at or above it.
        static Selectable Owner(Component c)
        {
            for (var t = c.transform; t != null; t = t.parent)
            {
                var s = t.GetComponent<Selectable>();
                if (s != null && !(s is Slider)) return s;
            }
            return null;
        }

        static bool Faded(Graphic g) { return g.enabled && (g.color.a <= 0f || g.material.color.a <= 0f); }

        static string Quote(string s) { return "\"" + s.Replace("\n", "\\n") + "\""; }
        static string Disabled(Selectable s) { return s.IsInteractable() ? "" : " (disabled)"; }

        // Children with their path names: a name shared by siblings gets "#n" (n from 1, in sibling order).
        static IEnumerable<KeyValuePair<Transform, string>> Children(Transform t)
        {
            var list = t.Cast<Transform>().ToList();
            foreach (var c in list)
            {
                var same = list.Where(x => x.name == c.name).ToList();
                yield return new KeyValuePair<Transform, string>(c, same.Count > 1 ? c.name + "#" + (same.IndexOf(c) + 1) : c.name);
            }
        }

        public static string PathOf(Transform t)
        {
            var parts = new List<string>();
            for (; t != null; t = t.parent)
            {
                var p = t.parent;
                var same = p == null ? new List<Transform>() : p.Cast<Transform>().Where(x => x.name == t.name).ToList();
                parts.Insert(0, same.Count > 1 ? t.name + "#" + (same.IndexOf(t) + 1) : t.name);
            }
            return string.Join("/", parts.ToArray());
        }

        // An object placed (anchors, pivot, size, position, as Unity lays out a RectTransform) wholly outside the
        // screen, as the hidden dock and top bar are, is not seen.
        static bool OnScreen(Transform t)
        {
            var r = ScreenRect(t);
            return r.width <= 0 || r.height <= 0 ||
                   r.x + r.width > 0 && r.y + r.height > 0 && r.x < UnityEngine.Screen.width && r.y < UnityEngine.Screen.height;
        }

        static Rect ScreenRect(Transform t)
        {
            var full = new Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height);
            if (t == null || t.GetComponent<Canvas>() != null && (t.parent == null || t.parent.GetComponentInParent<Canvas>() == null)) return full;
            var p = t.parent == null ? full : ScreenRect(t.parent);
            var rt = t as RectTransform;
            if (rt == null) return new Rect(p.x + p.width / 2 + t.localPosition.x, p.y + p.height / 2 + t.localPosition.y, 0, 0);
            float minX = p.x + rt.anchorMin.x * p.width, minY = p.y + rt.anchorMin.y * p.height;
            float spanX = (rt.anchorMax.x - rt.anchorMin.x) * p.width, spanY = (rt.anchorMax.y - rt.anchorMin.y) * p.height;
            float w = spanX + rt.sizeDelta.x, h = spanY + rt.sizeDelta.y;
            float px = minX + spanX * rt.pivot.x + rt.anchoredPosition.x, py = minY + spanY * rt.pivot.y + rt.anchoredPosition.y;
            return new Rect(px - rt.pivot.x * w, py - rt.pivot.y * h, w, h);
        }

        // A path as `show` prints it (full, or from a screen), or a pattern with "*" (one level) and "**" (any
        // levels), e.g. "**/PlayButton". Only active objects count; the first match in drawing order wins.
        public static GameObject Find(string path)
        {
            path = path.Trim().Trim('/');
            var parts = path.Split('/');
            var candidates = new List<Transform>();
            foreach (var screen in Enumerable.Reverse(Screens())) candidates.Add(screen.transform);
            foreach (var root in EngineLoop.RootObjects) candidates.Add(root.transform);
            foreach (var start in candidates)
            {
                var hit = Match(start, parts, 0, start.parent != null && !path.StartsWith("*"));
                if (hit != null) return hit.gameObject;
            }
            return null;
        }

        // Whether t (when `self`, else one of its children) starts the rest of the path at parts[i].
        static Transform Match(Transform t, string[] parts, int i, bool childrenOfT)
        {
            if (childrenOfT)
            {
                foreach (var c in Children(t))
                {
                    if (!c.Key.gameObject.activeSelf) continue;
                    var hit = Step(c.Key, c.Value, parts, i);
                    if (hit != null) return hit;
                }
                return null;
            }
            var name = t.parent == null ? t.name : Children(t.parent).First(x => x.Key == t).Value;
            return t.gameObject.activeSelf ? Step(t, name, parts, i) : null;
        }

        static Transform Step(Transform t, string name, string[] parts, int i)
        {
            if (parts[i] == "**")
            {
                if (i + 1 == parts.Length) return t;
                var here = Step(t, name, parts, i + 1);
                return here ?? Match(t, parts, i, true);
            }
            if (parts[i] != "*" && parts[i] != name && parts[i] != t.name) return null;
            return i + 1 == parts.Length ? t : Match(t, parts, i + 1, true);
        }
    }
}
