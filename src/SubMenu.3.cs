using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;

namespace DorneRix
{
    public partial class SubMenu : UserControl
    {
        private Popup _popUp;
        public Popup PopUp
        {
            get { return _popUp; }
            set { _popUp = value; }
        }

        /// <summary>
        /// Keeps the pop-up passed in by the menu that created this entry.
        /// </summary>
        public SubMenu(Popup popup)
        {
            InitializeComponent();
            PopUp = popup;
        }
        public void fillDetails(string ContainerName)
        {
            txtTopic.Text = ContainerName;
        }
        private void LayoutRoot_MouseEnter(object sender, MouseEventArgs e)
        {
            // Stopping first restarts the highlight from the beginning when the pointer re-enters
            // during an animation.
            Hover.Stop();
            Hover.Begin();
        }

        private void LayoutRoot_MouseLeave(object sender, MouseEventArgs e)
        {
            // The same restart applies to the fade-out when the pointer leaves mid-animation.
            HoverOut.Stop();
            HoverOut.Begin();
        }
        private void LayoutRoot_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }
        public void resetValues()
        {
        }

    }
}
