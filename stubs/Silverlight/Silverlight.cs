// Stand-in for the Silverlight 1.1 runtime: what this project calls, with no clock and no drawing.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    public class DependencyObject
    {
        public Dictionary<string, object> Values = new();
        public Dictionary<string, DependencyObject> Scope;

        public object GetValue(string property)
        {
            return Values[property];
        }

        public void SetValue(string property, object value)
        {
            Values[property] = value;
        }

        internal List<DependencyObject> List(string property)
        {
            Values.TryAdd(property, new List<DependencyObject>());
            return (List<DependencyObject>)Values[property];
        }
    }

    public class FrameworkElement : DependencyObject
    {
        public event EventHandler Loaded;
        public event Input.MouseEventHandler MouseEnter;
        public event EventHandler MouseLeave;

        /// <summary>
        /// In this stub Height can only be set, unlike Silverlight, where Height can also be read.
        /// </summary>
        public double Height
        {
            set { SetValue("Height", value); }
        }

        /// <summary>
        /// In this stub an unknown name throws KeyNotFoundException, unlike Silverlight, where
        /// FindName returns null.
        /// </summary>
        public DependencyObject FindName(string name)
        {
            return Scope[name];
        }

        public virtual void RaiseLoaded()
        {
            Loaded?.Invoke(this, EventArgs.Empty);
        }

        public void RaiseMouseEnter()
        {
            MouseEnter?.Invoke(this, new Input.MouseEventArgs());
        }

        public void RaiseMouseLeave()
        {
            MouseLeave?.Invoke(this, EventArgs.Empty);
        }
    }

    public static class XamlReader
    {
        public static FrameworkElement Load(string xaml, Dictionary<string, DependencyObject> scope = null)
        {
            return (FrameworkElement)Build(XElement.Parse(xaml), null, scope ?? new());
        }

        private static DependencyObject Build(XElement element, DependencyObject root, Dictionary<string, DependencyObject> scope)
        {
            string type = (string)element.Attribute("{http://schemas.microsoft.com/winfx/2006/xaml}Class");
            DependencyObject item = (DependencyObject)Activator.CreateInstance(type == null ? typeof(XamlReader).Assembly.GetTypes().First(t => t.Name == element.Name.LocalName) : Type.GetType(type.Replace(";assembly=", ", ")));
            root ??= item;
            item.Scope = scope;
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name.LocalName != "Class"))
            {
                string name = attribute.Name.LocalName;
                EventInfo handler = item.GetType().GetEvent(name);
                if (handler != null)
                {
                    handler.AddEventHandler(item, Delegate.CreateDelegate(handler.EventHandlerType, root, attribute.Value));
                    continue;
                }
                if (name == "Name")
                {
                    scope[attribute.Value] = item;
                }
                item.SetValue(name, attribute.Value);
            }
            foreach (XElement child in element.Elements().SelectMany(e => e.Name.LocalName.Contains('.') ? e.Elements() : new[] { e }))
            {
                item.List(child.Parent == element ? "Children" : child.Parent.Name.LocalName).Add(Build(child, root, scope));
            }
            return item;
        }
    }
}

namespace System.Windows.Controls
{
    public class Canvas : FrameworkElement
    {
        public const string LeftProperty = "Canvas.Left";
        public const string TopProperty = "Canvas.Top";

        public List<DependencyObject> Children
        {
            get { return List("Children"); }
        }

        public override void RaiseLoaded()
        {
            base.RaiseLoaded();
            foreach (FrameworkElement child in Children)
            {
                child.Scope = Scope;
                child.RaiseLoaded();
            }
        }
    }

    public class Control : FrameworkElement
    {
        protected FrameworkElement InitializeFromXaml(string xaml)
        {
            SetValue("Content", XamlReader.Load(xaml, Scope));
            return (FrameworkElement)GetValue("Content");
        }
    }

    public class TextBlock : FrameworkElement
    {
        /// <summary>
        /// In this stub Text can only be set, unlike Silverlight, where Text can also be read.
        /// </summary>
        public string Text
        {
            set { SetValue("Text", value); }
        }
    }
}

namespace System.Windows.Shapes
{
    public class Rectangle : FrameworkElement { }

    public class Path : FrameworkElement { }
}

namespace System.Windows.Media
{
    public class ScaleTransform : DependencyObject
    {
        public double CenterY
        {
            set { SetValue("CenterY", value); }
        }
    }
}

namespace System.Windows.Media.Animation
{
    public class DoubleAnimation : DependencyObject { }

    public class Storyboard : DependencyObject
    {
        /// <summary>
        /// In this stub each target property is set straight to its To value, unlike Silverlight,
        /// where Begin starts the animation and the value changes over the animation's duration.
        /// </summary>
        public void Begin()
        {
            foreach (DependencyObject animation in List("Children"))
            {
                Scope[(string)animation.GetValue("Storyboard.TargetName")].SetValue((string)animation.GetValue("Storyboard.TargetProperty"), Convert.ToDouble(animation.GetValue("To")));
            }
        }
    }
}

namespace System.Windows.Input
{
    public class MouseEventArgs : EventArgs { }

    public delegate void MouseEventHandler(object sender, MouseEventArgs e);
}
