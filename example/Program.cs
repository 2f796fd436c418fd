/*
 * Drives a scene from text commands. Main loads the scene, then reads stdin until the input ends
 * or a command quits the game. It skips blank lines and lines starting with #, echoes each command
 * and hands its words to Run. Run sends call and show through Find to pick the object. Call then
 * invokes the first method whose arguments convert. Both call and wait end by stepping frames. An
 * error in any command is printed and the loop goes on, so one bad line does not stop the rest of
 * the input.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host: loads the scene named by the first argument (main or slots) and runs its commands from
/// stdin, one a line, until the input ends or the game quits:
///   call object method [args]   a public method of the object or of one of its components; a
///                               frame runs after it, as one passes before the next click
///   wait seconds                runs frames
///   show object                 prints the object's subtree
/// Lines starting with # are comments.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // With no argument the scene is named by the main member. Scenes.Load builds the main
        // scene for any name other than the slots member's text.
        Scenes.Load(args.Length > 0 ? args[0] : sceneType.main.ToString());
        string line;
        // QuitCalled is checked before reading, so a command that quits the game ends the loop
        // without taking another line.
        while (!Engine.QuitCalled && (line = Console.ReadLine()) != null)
        {
            // Runs of spaces and tabs collapse, so the echoed command is the normalized form, not
            // the raw line.
            string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                continue;
            }
            Console.WriteLine("> " + string.Join(" ", words));
            try
            {
                Run(words);
            }
            catch (Exception e)
            {
                // Reflection wraps exceptions thrown inside the invoked method in
                // TargetInvocationException, and unwrapping prints the method's own message. A
                // command missing its words, such as "call" alone, ends up here as an index error.
                Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
            }
        }
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "call":
                // Step(0f) runs one frame with no time passing, so the game reacts to the call
                // before the next line is read.
                Call(Find(words[1]), words[2], words.Skip(3).ToArray());
                Engine.Step(0f);
                break;
            case "wait":
                // Invariant culture makes "0.5" parse the same on any machine locale.
                Engine.Step(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "show":
                Show(Find(words[1]).transform, string.Empty);
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    /// <summary>
    /// The object of that name, an active one first.
    /// </summary>
    static GameObject Find(string name)
    {
        // OrderBy is stable and false sorts before true. Among objects with the same name, the
        // first active one in Engine.Objects order wins, otherwise the first inactive one.
        GameObject found = Engine.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
        if (found == null)
        {
            throw new ArgumentException("no object " + name);
        }
        return found;
    }

    static void Call(GameObject target, string method, string[] args)
    {
        // The GameObject itself is tried before its components, in GetComponents order, and each
        // receiver's overloads in GetMethods order. The first candidate that passes both checks
        // below is invoked.
        foreach (object receiver in new object[] { target }.Concat(target.GetComponents<Component>()))
        {
            foreach (MethodInfo candidate in receiver.GetType().GetMethods().Where(m => m.Name == method))
            {
                ParameterInfo[] parameters = candidate.GetParameters();
                object[] values = new object[parameters.Length];
                try
                {
                    for (int i = 0; i < parameters.Length; i++)
                    {
                        // A missing word falls back to the parameter's default, and with no
                        // default the throw skips this candidate. For example, M(int a, int b = 3)
                        // with the words ["5"] gets [5, 3].
                        values[i] = i < args.Length ? Convert(args[i], parameters[i].ParameterType)
                            : parameters[i].HasDefaultValue ? parameters[i].DefaultValue : throw new ArgumentException();
                    }
                }
                catch (Exception)
                {
                    continue;
                }
                // Extra words would otherwise be dropped silently, so a method with fewer
                // parameters than words is passed over.
                if (args.Length > parameters.Length)
                {
                    continue;
                }
                object result = candidate.Invoke(receiver, values);
                if (candidate.ReturnType != typeof(void))
                {
                    // A null result prints as "-> " with nothing after it.
                    Console.WriteLine("-> " + result);
                }
                return;
            }
        }
        throw new ArgumentException("no method " + method + " on " + target.name + " taking " + string.Join(" ", args));
    }

    static object Convert(string text, Type type)
    {
        // Enum.Parse is case-sensitive and accepts member names or numeric text.
        if (type.IsEnum)
        {
            return Enum.Parse(type, text);
        }
        if (type == typeof(GameObject))
        {
            return Find(text);
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            // If the named object lacks the component, the conversion fails, so Call moves on to
            // the next candidate instead of passing null.
            return Find(text).GetComponent(type) ?? throw new ArgumentException();
        }
        // Parameters of type object take the raw word. Other types go through ChangeType, so "3"
        // becomes an int and "true" a bool.
        return type == typeof(object) ? text : System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    static void Show(Transform t, string indent)
    {
        GameObject go = t.gameObject;
        // Uses activeSelf, so only objects switched off themselves are marked, not the children of
        // an inactive parent. The position shown is the world position.
        string line = indent + go.name + (go.activeSelf ? string.Empty : " (inactive)") + " at " + t.position;
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is UILabel label)
            {
                line += " label \"" + label.text + "\" " + label.color;
            }
            else if (c is UISprite sprite)
            {
                line += " sprite " + sprite.spriteName + " " + sprite.color;
            }
            else if (c is MeshRenderer renderer)
            {
                line += " offset " + renderer.material.mainTextureOffset;
            }
        }
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
        {
            // Depth-first, with two more spaces of indent per level.
            Show(t.GetChild(i), indent + "  ");
        }
    }
}
