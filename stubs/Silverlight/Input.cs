// Stand-in for the Silverlight runtime: pointer event data.
namespace System.Windows.Input
{
    public delegate void MouseEventHandler(object sender, MouseEventArgs e);

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

    public class MouseEventArgs : EventArgs
    {
        /// <summary>The element under the pointer, where the event started.</summary>
        public object OriginalSource { get; internal set; }

        /// <summary>Set to stop the event bubbling further up.</summary>
        public bool Handled { get; set; }
    }

    public class MouseButtonEventArgs : MouseEventArgs
    {
    }
}
