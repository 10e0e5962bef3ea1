using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace DorneRix
{
    public partial class Page : UserControl
    {
      
        public Page()
        {
            
            InitializeComponent();
            // Subscribed after InitializeComponent, because that is where smRipThatFeed is
            // assigned. Before it the field is null.
            smRipThatFeed.menucommand += new EventHandler(smRipThatFeed_menucommand);
        }

        private void smRipThatFeed_menucommand(object sender, EventArgs e)
        {
            // The sender is the entry's displayed title. Cases must match that text exactly, in
            // whichever language is showing, or the title falls to default.
            String mntopic = sender.ToString();
            switch (mntopic)
            {
                case "Alpha":
                    break;
                case "Bravo":
                    break;
                case "Charlie":
                    break;
                default:
                    break;
            }
        }

        private void Page_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A click on the page closes an open drop-down. With no Child set, nothing changes.
            if (this.smRipThatFeed.PopUp.Child != null)
            {
                this.smRipThatFeed.PopUp.Child = null;
                this.smRipThatFeed.PopUp.IsOpen = false;
            }
        }
    }
}
