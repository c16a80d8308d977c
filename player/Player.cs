// The player: does Unity's part for the scripts. It builds a scene, runs frames at a fixed step,
// plays the enemy attack clips' events and hands on typed commands as input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// Animator and new-value pairs are queued by the integerChanged handler and drained by Frame
    /// after Engine.Frame returns. MostMoveN therefore reaches the object after the frame's Update
    /// and coroutine steps, not from inside SetInteger.
    /// </summary>
    private static readonly List<KeyValuePair<Animator, int>> clipEvents = new List<KeyValuePair<Animator, int>>();

    static Player()
    {
        // The static constructor fills Engine.scenes before Load, or any command, can ask
        // Engine.LoadScene for a scene by name.
        Scenes.Register();
        // The enemy attack clips' events: an integer parameter changing to N, 1 to 5, sends MostMoveN.
        Animator.integerChanged += (animator, name, value) => clipEvents.Add(new KeyValuePair<Animator, int>(animator, value));
    }

    public static void Load(string scene)
    {
        Engine.quitting = false;
        clipEvents.Clear();
        Engine.LoadScene(scene);
    }

    private static void Frame(Action events = null)
    {
        Engine.Frame(events);
        // Copying and clearing first means a MostMoveN handler that sets another integer queues
        // its event for the next frame, not for this loop.
        var due = clipEvents.ToArray();
        clipEvents.Clear();
        foreach (var clipEvent in due)
        {
            if (clipEvent.Key != null && clipEvent.Value >= 1 && clipEvent.Value <= 5)
            {
                clipEvent.Key.gameObject.SendMessage("MostMove" + clipEvent.Value);
            }
        }
    }

    /// <summary>Runs one command and the frames that follow it; false once the game has ended.</summary>
    public static bool Run(string line, TextWriter screen)
    {
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        // A blank line gives the empty command, which matches no branch and prints nothing, so it
        // only runs the closing frame.
        string command = words.Length == 0 ? "" : words[0];
        Action events = null;
        try
        {
            if (command == "quit")
            {
                return false;
            }
            if (command == "wait")
            {
                // Seconds become whole frames of the 0.02 step: "wait 1" runs 50 frames and "wait
                // 0.5" runs 25. Wait returns here and skips the closing frame below, but a missing
                // or unparsable number is caught and still gets that frame.
                int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Time.deltaTime);
                for (int i = 0; i < frames && !Engine.quitting; i++)
                {
                    Frame();
                }
                return !Engine.quitting;
            }
            if (command == "key")
            {
                KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
                Engine.keysDown.Add(key);
                Frame();
                // keysDown is cleared after each frame, so the key reads as down in the frame just
                // run and as up in the closing frame: a key command takes two frames.
                Engine.keysUp.Add(key);
            }
            else if (command == "click")
            {
                // The press likewise lasts only this frame; the closing frame sees no press.
                Engine.mouseDown = true;
                Frame();
            }
            else if (command == "drag")
            {
                // Both ends are resolved now, so a missing or inactive object is reported before
                // any frame runs. The drag itself runs in the closing frame, after Start and
                // before Update.
                GameObject from = Find(words[1]), to = Find(words[2]);
                events = () => Drag(from, to);
            }
            else if (command == "call")
            {
                GameObject target = Find(words[1]);
                events = () => target.SendMessage(words[2]);
            }
            else if (command == "load")
            {
                SceneManager.LoadScene(words[1]);
            }
            else if (command == "show")
            {
                foreach (GameObject root in Engine.roots)
                {
                    Show(root, "", screen);
                }
            }
            else if (command != "")
            {
                screen.WriteLine("unknown command: " + command);
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            screen.WriteLine("cannot run: " + line + " (" + e.Message + ")");
        }
        // Every command except quit and wait ends with this frame, which carries any drag or call.
        Frame(events);
        return !Engine.quitting;
    }

    /// <summary>An active object as GameObject.Find takes it; a number in the path is that child.</summary>
    public static GameObject Find(string path)
    {
        // In "Heroes/hero1" the name hero1 is looked up among Heroes' children. In "MyCard/0" the
        // 0 is a child index instead, and an index past the last child, like an unknown name,
        // makes the result null.
        string[] parts = path.Split('/');
        GameObject found = GameObject.Find(parts[0]);
        for (int i = 1; i < parts.Length && found != null; i++)
        {
            Transform child = int.TryParse(parts[i], out int index)
                ? (index < found.transform.childCount ? found.transform.GetChild(index) : null)
                : found.transform.Find(parts[i]);
            found = child == null ? null : child.gameObject;
        }
        if (found == null || !found.activeInHierarchy)
        {
            throw new ArgumentException("no active object " + path);
        }
        return found;
    }

    /// <summary>A pointer pressed on FROM, dragged to TO and let go there, as Unity's event system sends it.</summary>
    private static void Drag(GameObject from, GameObject to)
    {
        PointerEventData data = new PointerEventData { position = from.transform.position };
        // pointerDrag stays null when FROM has no IDragHandler; then only the down, enter, drop
        // and exit events are sent.
        GameObject dragged = ExecuteEvents.CanHandleEvent<IDragHandler>(from) ? from : null;
        data.pointerDrag = dragged;
        ExecuteEvents.Execute<IPointerDownHandler>(from, data, (h, d) => h.OnPointerDown(data));
        if (dragged != null)
        {
            ExecuteEvents.Execute<IBeginDragHandler>(dragged, data, (h, d) => h.OnBeginDrag(data));
            ExecuteEvents.Execute<IDragHandler>(dragged, data, (h, d) => h.OnDrag(data));
        }
        ExecuteEvents.Execute<IPointerEnterHandler>(to, data, (h, d) => h.OnPointerEnter(data));
        // The position moves to TO only here. OnPointerDown, the first OnDrag and OnPointerEnter
        // see FROM's position; the later handlers see TO's.
        data.position = to.transform.position;
        if (dragged != null)
        {
            ExecuteEvents.Execute<IDragHandler>(dragged, data, (h, d) => h.OnDrag(data));
        }
        ExecuteEvents.Execute<IDropHandler>(to, data, (h, d) => h.OnDrop(data));
        if (dragged != null)
        {
            ExecuteEvents.Execute<IEndDragHandler>(dragged, data, (h, d) => h.OnEndDrag(data));
        }
        ExecuteEvents.Execute<IPointerExitHandler>(to, data, (h, d) => h.OnPointerExit(data));
    }

    /// <summary>An active object, indented under its parent: sprite, text, alpha under 1, size, scale, position.</summary>
    private static void Show(GameObject o, string indent, TextWriter screen)
    {
        if (!o.activeInHierarchy)
        {
            return;
        }
        string line = indent + o.name;
        // An Image's sprite comes first; a SpriteRenderer's is used only when there is no Image or
        // its sprite is null.
        Sprite sprite = o.GetComponent<Image>()?.sprite ?? o.GetComponent<SpriteRenderer>()?.sprite;
        if (sprite != null)
        {
            line += " [" + sprite.name + "]";
        }
        if (o.GetComponent<Text>() is Text text)
        {
            line += " \"" + text.text + "\"";
        }
        if (o.GetComponent<Graphic>() is Graphic graphic && graphic.canvasRenderer.GetAlpha() < 1)
        {
            line += string.Format(CultureInfo.InvariantCulture, " alpha {0:0.##}", graphic.canvasRenderer.GetAlpha());
        }
        // The cast takes every transform to be a RectTransform, as Engine.CloneTree also does. The
        // rope's 600 by 20 size prints as " 600x20", and a zero size is left out.
        Vector2 size = ((RectTransform)o.transform).sizeDelta;
        if (size.x != 0 || size.y != 0)
        {
            line += string.Format(CultureInfo.InvariantCulture, " {0:0.#}x{1:0.#}", size.x, size.y);
        }
        Vector3 scale = o.transform.localScale;
        if (scale.x != 1 || scale.y != 1)
        {
            line += string.Format(CultureInfo.InvariantCulture, " scale {0:0.###}x{1:0.###}", scale.x, scale.y);
        }
        Vector3 p = o.transform.position;
        screen.WriteLine(line + string.Format(CultureInfo.InvariantCulture, " ({0:0.#}, {1:0.#})", p.x, p.y));
        for (int i = 0; i < o.transform.childCount; i++)
        {
            Show(o.transform.GetChild(i).gameObject, indent + "  ", screen);
        }
    }
}
