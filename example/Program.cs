/*
 * The host's part: starts scene 0 and plays it on keys typed on standard input, a line at a time,
 * printing the scene after each line. A line names keys held together, then a frame count (1 when
 * left out); `click NAME` clicks the button of the object named NAME.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scene0.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            List<string> words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
            if (words.Count == 2 && words[0] == "click")
            {
                Engine.Click(words[1]);
                Print();
                continue;
            }
            int frames = 1;
            if (words.Count > 0 && int.TryParse(words[words.Count - 1], out int count))
            {
                frames = count;
                words.RemoveAt(words.Count - 1);
            }
            string unknown = words.FirstOrDefault(w => !Enum.GetNames<KeyCode>().Contains(w));
            if (unknown != null)
            {
                Console.WriteLine("unknown key: " + unknown);
                continue;
            }
            Engine.Play(frames, words.Select(Enum.Parse<KeyCode>).ToArray());
            Print();
        }
    }

    // One line per active object that holds a script, collider or renderer.
    static void Print()
    {
        foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            var parts = new List<string>();
            foreach (Component c in o.GetComponents<Component>())
            {
                if (c is MonoBehaviour || c is Collider2D)
                {
                    IEnumerable<FieldInfo> fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                        .Where(f => f.FieldType.IsPrimitive || f.FieldType == typeof(string) || f.FieldType == typeof(Vector2) || f.FieldType == typeof(Vector3));
                    parts.Add(c.GetType().Name + string.Concat(fields.Select(f => " " + f.Name + "=" + Show(f.GetValue(c)))));
                }
                else if (c is MeshRenderer renderer)
                {
                    parts.Add("MeshRenderer enabled=" + renderer.enabled);
                }
            }
            if (parts.Count > 0)
            {
                Animator animator = o.GetComponent<Animator>();
                if (animator != null)
                {
                    parts.Add("Animator " + animator.runtimeAnimatorController?.name + " " + animator.state);
                }
                Vector3 up = o.transform.up;
                int angle = (int)Math.Round(Mathf.Atan2(-up.x, up.y) * Mathf.Rad2Deg);
                Console.WriteLine(o.name + " " + o.transform.position + " " + angle + " | " + string.Join(" | ", parts));
            }
        }
        Console.WriteLine();
    }

    static string Show(object value)
    {
        return value is float || value is double ? string.Format("{0:0.##}", value) : value?.ToString();
    }
}
