/*
 * Runs the game from commands on standard input and prints a status line after each. Main boots
 * scene 0 through Scenes.Build, then hands each line to Command until input ends or
 * Application.Quit sets Host.quit. For hold and wait, Command advances time in 0.02 s frames. For
 * click it calls a button method by reflection, and for show it reads an object's transform and
 * public component values.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host program: starts on the menu, runs the stand-in's frames and passes the commands typed on standard input.
/// </summary>
public static class Program
{
    static readonly string[] buttons = { "BtnStart", "BtnQuit", "BtnContinuer", "OpenTuto", "BtnNextTuto", "CloseTuto", "BtnRetry", "BtnMenu" };

    public static void Main()
    {
        // Floats are parsed and printed with a dot as the decimal point on every machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Host.Boot(Scenes.Build);
        Console.WriteLine(Status());
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Command(line));
        }
    }

    /// <summary>Runs one typed command and gives what it prints, its last line the scene index and the game time.</summary>
    public static string Command(string line)
    {
        // For example, "hold left 1.5" gives "hold" and "left 1.5", which the hold case then
        // splits again.
        var words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        var hold = argument.Split(' ');
        string said = "";
        float seconds;
        // A guard that fails, as in "wait abc", falls through to default and is reported as an
        // unknown command.
        switch (words[0])
        {
            case "hold" when hold.Length == 2 && "left right up down".Split(' ').Contains(hold[0]) && float.TryParse(hold[1], out seconds):
                // Left and right set Horizontal, and up and down set Vertical; left and down give
                // -1, the others 1.
                Host.axes[hold[0] == "left" || hold[0] == "right" ? "Horizontal" : "Vertical"] = hold[0] == "left" || hold[0] == "down" ? -1 : 1;
                Run(seconds);
                Host.axes.Clear();
                break;
            case "wait" when float.TryParse(argument, out seconds):
                Run(seconds);
                break;
            case "click" when buttons.Contains(argument):
                // This is the first active behaviour, in creation order, whose type has a public
                // method of that name.
                var behaviour = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(argument) != null);
                if (behaviour == null)
                {
                    said = "no " + argument + " button on screen\n";
                    break;
                }
                behaviour.GetType().GetMethod(argument).Invoke(behaviour, null);
                // One frame lets any Destroy calls and scene load that the button queued for the
                // end of a frame happen before the status is printed.
                Host.Frame();
                break;
            case "show":
                said = Show(argument);
                break;
            default:
                said = "unknown command: " + line + "\n";
                break;
        }
        return said + Status();
    }

    static string Status() => $"scene {SceneManager.GetActiveScene().buildIndex} time {Time.time:0.00}";

    static void Run(float seconds)
    {
        // The frame count is seconds / 0.02 with halves rounded to even: 1.5 gives 75 frames and
        // 0.01 gives none. Time.timeScale is ignored here, so at a scale of 0.5 a wait of 1 adds
        // only 0.5 to Time.time.
        for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
        {
            Host.Frame();
        }
    }

    // As the Inspector shows it: the active object of that name first, else an inactive one.
    static string Show(string name)
    {
        var found = UnityEngine.Object.FindObjectsOfType<Transform>(true).Where(t => t.name == name).OrderBy(t => !t.gameObject.activeInHierarchy).FirstOrDefault();
        if (found == null)
        {
            return "no object named " + name + "\n";
        }
        string text = $"{name} {(found.gameObject.activeInHierarchy ? "active" : "inactive")} position {found.position} rotation {found.eulerAngles} scale {found.localScale}\n"
            + "children: " + string.Join(", ", Enumerable.Range(0, found.childCount).Select(i => found.GetChild(i).name)) + "\n";
        // Skip(1) leaves out the Transform, which is always the first component and is already
        // printed above.
        foreach (var component in found.gameObject.GetComponents<Component>().Skip(1))
        {
            var type = component.GetType();
            // DeclaredOnly keeps inherited properties such as name out, while the public fields
            // include inherited ones.
            var values = type.GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Format(f.GetValue(component)))
                .Concat(type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(p => p.CanWrite).Select(p => p.Name + "=" + Format(p.GetValue(component))));
            text += type.Name + ": " + string.Join(", ", values) + "\n";
        }
        return text;
    }

    /// <summary>
    /// Destroyed engine objects print as null, and floats keep up to three decimals, so 0.25 stays
    /// 0.25 and 90.0 becomes 90.
    /// </summary>
    static string Format(object value) => value switch
    {
        null => "null",
        UnityEngine.Object o when o == null => "null",
        Array array => "[" + string.Join(", ", array.Cast<object>().Select(Format)) + "]",
        float f => f.ToString("0.###"),
        _ => value.ToString(),
    };
}
