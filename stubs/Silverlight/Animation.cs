// Stand-in for the Silverlight runtime: storyboards and visual states, with no timing.
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace System.Windows.Media.Animation
{
    public class DoubleAnimation
    {
        public double To { get; set; }
        internal string TargetName;
        internal string TargetProperty;
    }

    /// <summary>Begin sets each animation's target property to its To at once; Stop puts the values back.</summary>
    public class Storyboard
    {
        List<(UIElement Target, PropertyInfo Property, object Was)> held;

        public List<DoubleAnimation> Children { get; } = new List<DoubleAnimation>();

        /// <summary>The component whose view holds this storyboard, where TargetName is looked up.</summary>
        internal FrameworkElement Scope;

        public static void SetTargetName(DoubleAnimation element, string name)
        {
            element.TargetName = name;
        }

        public static void SetTargetProperty(DoubleAnimation element, string path)
        {
            element.TargetProperty = path;
        }

        public void Begin()
        {
            if (held == null)
            {
                held = new List<(UIElement, PropertyInfo, object)>();
                foreach (var animation in Children)
                {
                    var target = (UIElement)Scope.FindName(animation.TargetName);
                    var property = target.GetType().GetProperty(animation.TargetProperty);
                    held.Add((target, property, property.GetValue(target)));
                    target.Held++;
                }
            }
            for (int i = 0; i < held.Count; i++)
                held[i].Property.SetValue(held[i].Target, Children[i].To);
        }

        public void Stop()
        {
            if (held == null)
                return;
            foreach (var h in held)
            {
                h.Property.SetValue(h.Target, h.Was);
                h.Target.Held--;
            }
            held = null;
        }
    }
}

namespace System.Windows
{
    public class VisualState
    {
        public string Name { get; set; }
        public Storyboard Storyboard { get; set; }
    }

    public class VisualStateGroup
    {
        public string Name { get; set; }
        public List<VisualState> States { get; } = new List<VisualState>();
        internal VisualState Current;
    }

    public static class VisualStateManager
    {
        public static List<VisualStateGroup> GetVisualStateGroups(FrameworkElement obj)
        {
            return obj.StateGroups;
        }

        /// <summary>
        /// Finds the state in the groups on the control's Content, stops its group's current
        /// storyboard and begins the state's. Returns false where no group has the state.
        /// </summary>
        public static bool GoToState(Control control, string stateName, bool useTransitions)
        {
            var root = (FrameworkElement)((UserControl)control).Content;
            foreach (var group in root.StateGroups)
            {
                foreach (var state in group.States)
                {
                    if (state.Name != stateName)
                        continue;
                    group.Current?.Storyboard?.Stop();
                    group.Current = state;
                    state.Storyboard?.Begin();
                    return true;
                }
            }
            return false;
        }
    }
}
