// Stand-in for the Silverlight plug-in host: starts the application, keeps its open popups and
// delivers the pointer to its elements.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Silverlight
{
    public class PluginHost
    {
        internal static PluginHost Current;

        readonly TextWriter output;
        Application application;
        UIElement over;

        /// <param name="output">Where an exception that the application leaves unhandled is printed.</param>
        public PluginHost(TextWriter output)
        {
            this.output = output;
        }

        public UIElement RootVisual => application.RootVisual;

        /// <summary>The open popups, in the order they opened.</summary>
        public List<Popup> Popups { get; } = new List<Popup>();

        public void Start(Application app)
        {
            Current = this;
            application = app;
            Deliver(app.OnStartup);
        }

        public void Move(UIElement element)
        {
            Deliver(() => MoveTo(element));
        }

        /// <summary>Moves the pointer onto the element and presses the left button there.</summary>
        public void Down(UIElement element)
        {
            Deliver(() => { MoveTo(element); Bubble(element, nameof(UIElement.MouseLeftButtonDown), new MouseButtonEventArgs()); });
        }

        public void Up(UIElement element)
        {
            Deliver(() => { MoveTo(element); Bubble(element, nameof(UIElement.MouseLeftButtonUp), new MouseButtonEventArgs()); });
        }

        /// <summary>The pointer leaves the plug-in.</summary>
        public void Out()
        {
            Deliver(() => MoveTo(null));
        }

        /// <summary>The end of input: the application exits.</summary>
        public void End()
        {
            Deliver(application.OnExit);
        }

        internal void SetOpen(Popup popup, bool open)
        {
            if (open)
                Popups.Add(popup);
            else
                Popups.Remove(popup);
        }

        /// <summary>
        /// Raises MouseLeave on each element the pointer left and MouseEnter on each it entered,
        /// below their common ancestor, then MouseMove on the element now under it.
        /// </summary>
        void MoveTo(UIElement element)
        {
            List<UIElement> left = Ancestry(over), entered = Ancestry(element);
            while (left.Count > 0 && entered.Count > 0 && left[^1] == entered[^1])
            {
                left.RemoveAt(left.Count - 1);
                entered.RemoveAt(entered.Count - 1);
            }
            over = element;
            foreach (var e in left)
                e.Raise(nameof(UIElement.MouseLeave), new MouseEventArgs { OriginalSource = e });
            for (int i = entered.Count - 1; i >= 0; i--)
                entered[i].Raise(nameof(UIElement.MouseEnter), new MouseEventArgs { OriginalSource = entered[i] });
            if (element != null)
                Bubble(element, nameof(UIElement.MouseMove), new MouseEventArgs());
        }

        /// <summary>The element and its parents, innermost first.</summary>
        static List<UIElement> Ancestry(UIElement element)
        {
            var chain = new List<UIElement>();
            for (var e = element; e != null; e = (e as FrameworkElement)?.Parent)
                chain.Add(e);
            return chain;
        }

        static void Bubble(UIElement source, string mouseEvent, MouseEventArgs e)
        {
            e.OriginalSource = source;
            for (var element = source; element != null && !e.Handled; element = (element as FrameworkElement)?.Parent)
                element.Raise(mouseEvent, e);
        }

        /// <summary>Hands an exception from a handler to UnhandledException, and prints it where that leaves it unhandled.</summary>
        void Deliver(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                if (!application.OnUnhandledException(ex))
                    output.WriteLine("unhandled exception: " + ex);
            }
        }
    }
}
