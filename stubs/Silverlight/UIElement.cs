// Stand-in for the Silverlight runtime: the element base classes, with no layout engine.
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;

namespace System.Windows
{
    public struct Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }

    public struct Thickness
    {
        public Thickness(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }

    public class UIElement
    {
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseEnter;
        public event MouseEventHandler MouseLeave;
        public event MouseButtonEventHandler MouseLeftButtonDown;
        public event MouseButtonEventHandler MouseLeftButtonUp;

        public double Opacity { get; set; } = 1;

        /// <summary>How many running storyboards hold one of this element's properties.</summary>
        internal int Held;

        /// <summary>The elements directly inside this one, in tree order.</summary>
        internal virtual IEnumerable<UIElement> Visuals => new UIElement[0];

        /// <summary>
        /// Maps points of this element into the space of <paramref name="visual"/>: the
        /// difference of their offsets, each the sum of the margins up to its root.
        /// </summary>
        public GeneralTransform TransformToVisual(UIElement visual)
        {
            Point from = Offset(this), to = Offset(visual);
            return new GeneralTransform(from.X - to.X, from.Y - to.Y);
        }

        static Point Offset(UIElement element)
        {
            var offset = new Point();
            for (var e = element as FrameworkElement; e != null; e = e.Parent)
            {
                offset.X += e.Margin.Left;
                offset.Y += e.Margin.Top;
            }
            return offset;
        }

        /// <summary>Invokes this element's handlers of the named mouse event.</summary>
        internal virtual void Raise(string mouseEvent, MouseEventArgs e)
        {
            switch (mouseEvent)
            {
                case nameof(MouseMove): MouseMove?.Invoke(this, e); break;
                case nameof(MouseEnter): MouseEnter?.Invoke(this, e); break;
                case nameof(MouseLeave): MouseLeave?.Invoke(this, e); break;
                case nameof(MouseLeftButtonDown): MouseLeftButtonDown?.Invoke(this, (MouseButtonEventArgs)e); break;
                case nameof(MouseLeftButtonUp): MouseLeftButtonUp?.Invoke(this, (MouseButtonEventArgs)e); break;
            }
        }
    }

    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }
        public FrameworkElement Parent { get; private set; }
        public Thickness Margin { get; set; }
        public double Height { get; set; } = double.NaN;
        public double ActualHeight => double.IsNaN(Height) ? 0 : Height;
        public List<object> Resources { get; } = new List<object>();

        /// <summary>The x:Names of the view loaded into this element, where it is a component.</summary>
        internal Dictionary<string, object> NameScope;

        /// <summary>VisualStateManager.VisualStateGroups of this element.</summary>
        internal readonly List<VisualStateGroup> StateGroups = new List<VisualStateGroup>();

        /// <summary>Looks the name up in the namescope of the nearest component at or above this element.</summary>
        public object FindName(string name)
        {
            for (var e = this; e != null; e = e.Parent)
            {
                if (e.NameScope != null)
                    return e.NameScope.TryGetValue(name, out object found) ? found : null;
            }
            return null;
        }

        /// <summary>Makes <paramref name="parent"/> the parent of the child, or none where null.</summary>
        internal static T Adopt<T>(FrameworkElement parent, T child) where T : UIElement
        {
            if (child is FrameworkElement element)
                element.Parent = parent;
            return child;
        }
    }
}

namespace System.Windows.Media
{
    public class GeneralTransform
    {
        readonly double x, y;

        internal GeneralTransform(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public Point Transform(Point point)
        {
            return new Point(point.X + x, point.Y + y);
        }
    }
}
