// Stand-in for the Silverlight plug-in host: starts the App, reads pointer commands from standard
// input, one a line, and prints the screen after the start and after each command.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Silverlight;

namespace Host
{
    public static class Program
    {
        public static void Main()
        {
            Run(new DorneRix.App(), Console.In, Console.Out);
        }

        /// <summary>
        /// Commands: move NAME, down NAME, up NAME, click NAME (down, then up) and out (the pointer
        /// leaves the plug-in). NAME is an x:Name or a TextBlock's text; NAME#N picks the N-th match.
        /// </summary>
        public static void Run(Application app, TextReader input, TextWriter output)
        {
            var host = new PluginHost(output);
            host.Start(app);
            Print(host, output);
            for (string line; (line = input.ReadLine()) != null;)
            {
                string[] words = line.Trim().Split(' ', 2);
                string command = words[0];
                if (command == "")
                    continue;
                if (command == "out")
                    host.Out();
                else if (words.Length < 2 || !new[] { "move", "down", "up", "click" }.Contains(command))
                {
                    output.WriteLine("unknown command: " + line);
                    continue;
                }
                else if (Find(host, words[1]) is not UIElement element)
                {
                    output.WriteLine("no element: " + words[1]);
                    continue;
                }
                else if (command == "move")
                    host.Move(element);
                else
                {
                    if (command != "up")
                        host.Down(element);
                    if (command != "down")
                        host.Up(element);
                }
                Print(host, output);
            }
            host.End();
        }

        /// <summary>The element and all inside it, in tree order.</summary>
        static IEnumerable<UIElement> Tree(UIElement element)
        {
            return element == null ? new UIElement[0] : new[] { element }.Concat(element.Visuals.SelectMany(Tree));
        }

        /// <summary>Searches the page, then the open popups.</summary>
        static UIElement Find(PluginHost host, string name)
        {
            int n = 1, hash = name.LastIndexOf('#');
            if (hash > 0 && int.TryParse(name.Substring(hash + 1), out int nth))
            {
                n = nth;
                name = name.Substring(0, hash);
            }
            return Tree(host.RootVisual).Concat(host.Popups.SelectMany(Tree))
                .Where(e => (e as FrameworkElement)?.Name == name || (e as TextBlock)?.Text == name)
                .Skip(n - 1).FirstOrDefault();
        }

        static void Print(PluginHost host, TextWriter output)
        {
            output.WriteLine("page: " + Items(host.RootVisual));
            foreach (var popup in host.Popups)
                output.WriteLine(string.Format(CultureInfo.InvariantCulture, "popup {0},{1}: {2}",
                    popup.HorizontalOffset, popup.VerticalOffset, Items(popup)));
        }

        /// <summary>Each non-empty text and each named image, marked * where a running storyboard holds it.</summary>
        static string Items(UIElement root)
        {
            var items = new List<string>();
            foreach (var e in Tree(root))
            {
                string item = e is TextBlock t && !string.IsNullOrEmpty(t.Text) ? t.Text
                    : e is Image i && i.Name != null ? "[" + i.Name + "]" : null;
                if (item != null)
                    items.Add(e.Held > 0 ? item + "*" : item);
            }
            return string.Join(" | ", items);
        }
    }
}
