// Stand-in for the Silverlight runtime: builds a component from the view embedded beside it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Xml.Linq;

namespace Silverlight
{
    internal class XamlLoader
    {
        const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        const string Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        /// <summary>
        /// Keyed by simple name alone, across every namespace of the runtime assembly, so
        /// ToDictionary throws on the first use of the class if two exported types share a name.
        /// </summary>
        static readonly Dictionary<string, Type> runtimeTypes =
            typeof(UIElement).Assembly.GetExportedTypes().ToDictionary(t => t.Name);

        readonly object component;
        /// <summary>
        /// One dictionary per Load call; it becomes the component's namescope, and Add throws on a
        /// repeated x:Name within the same view.
        /// </summary>
        readonly Dictionary<string, object> names = new Dictionary<string, object>();

        XamlLoader(object component)
        {
            this.component = component;
        }

        /// <summary>
        /// Reads the view at "/Assembly;component/Path", applies its root element to the
        /// component and registers each x:Name in the component's namescope.
        /// </summary>
        public static void Load(object component, Uri uri)
        {
            string location = uri.OriginalString;
            // The URI must hold ";component/"; without it split is -1 and the Substring below
            // throws.
            int split = location.IndexOf(";component/", StringComparison.Ordinal);
            // Skips the leading slash: "/Asm;component/Views/Page.xaml" gives the assembly "Asm"
            // and, from split + 11 (the length of ";component/"), the resource name
            // "Views/Page.xaml", which must match the manifest name exactly.
            var assembly = Assembly.Load(location.Substring(1, split - 1));
            using var stream = assembly.GetManifestResourceStream(location.Substring(split + 11))
                ?? throw new InvalidOperationException("no view at " + location);
            var root = XDocument.Load(stream).Root;
            var loader = new XamlLoader(component);
            // The root tag must name the component's own type or a base of it, so a view can only
            // be applied to a matching component.
            if (!loader.TypeOf(root.Name).IsInstanceOfType(component))
                throw new InvalidOperationException(root.Name.LocalName + " is not a " + component.GetType());
            // The same dictionary is filled as Fill runs, so FindName sees every x:Name once
            // loading ends.
            if (component is FrameworkElement element)
                element.NameScope = loader.names;
            // The root's attributes and children are applied to the existing component rather than
            // to a new instance.
            loader.Fill(component, root);
        }

        /// <summary>The presentation namespace gives the runtime's types, clr-namespace the project's.</summary>
        Type TypeOf(XName tag)
        {
            string ns = tag.NamespaceName;
            Type type = null;
            // Presentation tags resolve by local name only, so any runtime type with that simple
            // name is taken.
            if (ns == Presentation)
                runtimeTypes.TryGetValue(tag.LocalName, out type);
            else if (ns.StartsWith("clr-namespace:", StringComparison.Ordinal))
                type = component.GetType().Assembly.GetType(ns.Substring(14).Split(';')[0] + "." + tag.LocalName);
            return type ?? throw Unknown("tag", tag);
        }

        static Exception Unknown(string what, XName name)
        {
            return new InvalidOperationException("unknown " + what + ": " + name);
        }

        object Create(XElement x)
        {
            object created = Activator.CreateInstance(TypeOf(x.Name));
            // Scope is always the component being loaded, so a storyboard's TargetName is looked
            // up among this view's x:Names.
            if (created is Storyboard storyboard)
                storyboard.Scope = component as FrameworkElement;
            Fill(created, x);
            return created;
        }

        void Fill(object target, XElement x)
        {
            Type type = target.GetType();
            foreach (var attribute in x.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                string local = attribute.Name.LocalName, value = attribute.Value;
                int dot = local.IndexOf('.');
                if (attribute.Name.NamespaceName == Xaml && local == "Name")
                {
                    // The name is registered even on objects without a Name property, such as a
                    // storyboard.
                    names.Add(value, target);
                    type.GetProperty("Name")?.SetValue(target, value);
                }
                else if (attribute.Name.NamespaceName == Xaml && local == "Class" && target == component)
                {
                }
                else if (attribute.Name.Namespace != XNamespace.None)
                {
                    // Any other attribute in a namespace, including x:Class on an element other
                    // than the root, is rejected.
                    throw Unknown("attribute", attribute.Name);
                }
                else if (dot > 0)
                {
                    // An attached property, such as Storyboard.TargetName, set through its owner's SetX.
                    var setter = TypeOf(x.Name.Namespace + local.Substring(0, dot)).GetMethod("Set" + local.Substring(dot + 1))
                        ?? throw Unknown("attribute", attribute.Name);
                    // The owner type is resolved in the element's own XML namespace, and the
                    // setter's second parameter type decides the conversion:
                    // Storyboard.TargetName="a" calls Storyboard.SetTargetName(target, "a").
                    setter.Invoke(null, new[] { target, Convert(value, setter.GetParameters()[1].ParameterType) });
                }
                else if (type.GetEvent(local) is EventInfo handled)
                {
                    // The attribute value names an instance method on the component;
                    // CreateDelegate throws if it is missing or its signature does not fit the
                    // event.
                    handled.AddEventHandler(target, Delegate.CreateDelegate(handled.EventHandlerType, component, value));
                }
                else
                {
                    var property = type.GetProperty(local) ?? throw Unknown("attribute", attribute.Name);
                    property.SetValue(target, Convert(value, property.PropertyType));
                }
            }
            foreach (var child in x.Elements())
            {
                string local = child.Name.LocalName;
                int dot = local.IndexOf('.');
                // A child tag without a dot is a new object that becomes the target's content.
                if (dot < 0)
                {
                    AddContent(target, Create(child));
                    continue;
                }
                // A property element: the target's own list property, or an attached one read through GetX.
                Type owner = TypeOf(child.Name.Namespace + local.Substring(0, dot));
                string name = local.Substring(dot + 1);
                // For Grid.Resources on a Grid the target's own property is read; for
                // VisualStateManager.VisualStateGroups the static GetVisualStateGroups(target) is
                // called. Either way the result must be an IList, whose items are appended; the
                // property itself is never replaced.
                var list = (owner.IsInstanceOfType(target)
                    ? type.GetProperty(name)?.GetValue(target)
                    : owner.GetMethod("Get" + name)?.Invoke(null, new[] { target })) as IList
                    ?? throw Unknown("tag", child.Name);
                foreach (var item in child.Elements())
                    list.Add(Create(item));
            }
        }

        static void AddContent(object target, object child)
        {
            // Chooses which property receives the target's direct child, by the target's runtime
            // type.
            string name = target switch
            {
                Panel or Storyboard => "Children",
                VisualStateGroup => "States",
                VisualState => "Storyboard",
                Border => "Child",
                _ => "Content",
            };
            var property = target.GetType().GetProperty(name)
                ?? throw new InvalidOperationException(target.GetType().Name + " takes no content");
            // A list property collects every child; a single-valued one such as Child, Content or
            // Storyboard keeps only the last child given.
            if (property.GetValue(target) is IList list)
                list.Add(child);
            else
                property.SetValue(target, child);
        }

        static object Convert(string value, Type type)
        {
            if (type != typeof(Thickness))
                return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            double[] n = value.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            // "5" gives 5 on all four sides and "10,35,0,0" gives left 10, top 35, right 0, bottom
            // 0; two or three values index past the array and throw.
            return n.Length == 1 ? new Thickness(n[0], n[0], n[0], n[0]) : new Thickness(n[0], n[1], n[2], n[3]);
        }
    }
}
