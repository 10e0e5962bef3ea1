/*
 * A single clickable entry in a MainMenu drop-down. It shows the caption set by fillDetails and
 * switches between the MouseOver and Normal visual states as the pointer enters and leaves.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace DorneRix
{
    public partial class SubMenu : UserControl
    {
        Popup _popUp;
        public SubMenu(Popup popup)
        {
            InitializeComponent();
            // Holds the popup that displays this entry; MainMenu passes the same instance to every
            // entry it builds.
            PopUp = popup;
        }


        public Popup PopUp
        {
            get { return _popUp; }
            set { _popUp = value; }
        }


        public void fillDetails(string title)
        {
            // txtTopic holds the caption. When an entry is clicked, the parent menu reports the
            // text of the clicked TextBlock.
            txtTopic.Text = title;
        }

        private void LayoutRoot_MouseEnter(object sender, MouseEventArgs e)
        {
            
            // Passing true lets the state change play its transition instead of jumping straight
            // to the target state.
            VisualStateManager.GoToState(this, "MouseOver", true);
        }

        private void LayoutRoot_MouseLeave(object sender, MouseEventArgs e)
        {
            
            VisualStateManager.GoToState(this, "Normal", true);
        }

        private void LayoutRoot_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            
        }

       public void resetValues()
        {
      
        }

    }
}
