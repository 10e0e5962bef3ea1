/*
 * Hosts the menu bar and shows the clicked menu item in a text block. A click on the page itself
 * closes the menu's popup.
 */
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
            mainMenu.menucommand += new EventHandler(mainMenu_menucommand);
        }
        private void mainMenu_menucommand(object sender, EventArgs e)
        {
            // MainMenu passes the item text as the sender, so ToString gives that text. Every
            // branch, default included, writes the same sentence with the text appended.
            String msg = sender.ToString();
            switch (msg)
            {
                case "Tomas":
                    txtblock.Text = "You clicked the menuitem : Tomas";
                    break;
                case "Karel":
                    txtblock.Text = "You clicked the menuitem : Karel";
                    break;
                case "Ivo":
                    txtblock.Text = "You clicked the menuitem : Ivo";
                    break;
                default:
                    txtblock.Text = "You clicked the menuitem : " + msg;
                    break;
            }
        }
        private void Page_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // This only acts while a menu is showing. Clearing the child means the next button
            // click starts from an empty popup.
            if (mainMenu.PopUp.Child != null)
            {
                mainMenu.PopUp.Child = null;
                mainMenu.PopUp.IsOpen = false;
            }
        }
    }
}
