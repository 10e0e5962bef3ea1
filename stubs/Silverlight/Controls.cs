// Stand-in for the Silverlight runtime: the controls, panels and shapes, which draw nothing.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
    }

    public class ContentControl : Control
    {
        UIElement content;

        public UIElement Content
        {
            get { return content; }
            set { Adopt(null, content); content = Adopt(this, value); }
        }

        internal override IEnumerable<UIElement> Visuals => content == null ? base.Visuals : new[] { content };
    }

    public class UserControl : ContentControl
    {
    }

    public class Button : ContentControl
    {
        /// <summary>Like Silverlight's, a button handles the left button itself, so neither bubbles on.</summary>
        internal override void Raise(string mouseEvent, MouseEventArgs e)
        {
            if (e is MouseButtonEventArgs)
                e.Handled = true;
            else
                base.Raise(mouseEvent, e);
        }
    }

    public class UIElementCollection : Collection<UIElement>
    {
        readonly FrameworkElement owner;

        internal UIElementCollection(FrameworkElement owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, UIElement item)
        {
            // An element that already has a parent is simply given this owner as its new Parent in
            // this stub; Silverlight throws when an element that is already another's child is
            // added.
            base.InsertItem(index, FrameworkElement.Adopt(owner, item));
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
                FrameworkElement.Adopt(null, item);
            base.ClearItems();
        }
    }

    public class Panel : FrameworkElement
    {
        public Panel()
        {
            Children = new UIElementCollection(this);
        }

        public UIElementCollection Children { get; }

        internal override IEnumerable<UIElement> Visuals => Children;
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class Border : FrameworkElement
    {
        UIElement child;

        public UIElement Child
        {
            get { return child; }
            set { Adopt(null, child); child = Adopt(this, value); }
        }

        internal override IEnumerable<UIElement> Visuals => child == null ? base.Visuals : new[] { child };
    }

    public class TextBlock : FrameworkElement
    {
        /// <summary>
        /// Text starts as null in this stub, unlike Silverlight, where a new TextBlock's Text is an
        /// empty string.
        /// </summary>
        public string Text { get; set; }
    }

    public class Image : FrameworkElement
    {
    }
}

namespace System.Windows.Controls.Primitives
{
    /// <summary>Shows its Child above the page while open; the Child has the popup for parent, the popup none.</summary>
    public class Popup : Border
    {
        bool isOpen;

        public double HorizontalOffset { get; set; }
        public double VerticalOffset { get; set; }

        public bool IsOpen
        {
            get { return isOpen; }
            set
            {
                if (value != isOpen)
                    Silverlight.PluginHost.Current?.SetOpen(this, value);
                isOpen = value;
            }
        }
    }
}

namespace System.Windows.Shapes
{
    public class Rectangle : FrameworkElement
    {
    }
}
