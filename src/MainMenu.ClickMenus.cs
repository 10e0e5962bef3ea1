/*
 * Builds and shows drop-down menus for a menu bar control. Each button handler fills a new
 * StackPanel with SubMenu items, places the shared Popup under the clicked button and opens it. A
 * click inside the popup is turned into the clicked item's text. That text is raised through
 * menucommand as the sender, and then the popup closes. The Popup is created once in the
 * constructor and reused for every menu.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;

namespace DorneRix
{
    public partial class MainMenu : UserControl
    {
        public MainMenu()
        {
            InitializeComponent();
            // This one Popup is given to every SubMenu and reused by all three button handlers.
            _popUp = new Popup();
        }

        /// <summary>
        /// Handles clicks that bubble up from the popup's panel. A click on a TextBlock uses that
        /// block's text. A click on a Rectangle reads the text of the TextBlock next to it in the
        /// same parent Grid. The text is passed as the sender of menucommand with null event args,
        /// so subscribers must read it from sender. The popup closes afterwards in every case,
        /// including clicks on other elements, which raise no event.
        /// </summary>
        void Child_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.Source is TextBlock)
            {
                string msg = ((TextBlock)e.Source).Text;
                if (_menucommand != null)
                {
                    _menucommand(msg, null);
                }

            }
            else if (e.Source is Rectangle)
            {
                string msg = string.Empty;
                // If the Grid holds several TextBlocks, the last one wins. If it holds none, msg
                // stays empty and the event is still raised with an empty string.
                foreach (UIElement item in ((Grid)((Rectangle)e.Source).Parent).Children)
                {
                    if (item is TextBlock)
                    {
                        msg = ((TextBlock)item).Text;
                    }
                }
                if (_menucommand != null)
                {
                    _menucommand(msg, null);
                }
            }
            PopUp.IsOpen = false;
        }
        private EventHandler _menucommand;
        /// <summary>
        /// Both accessors are Synchronized, so each one locks the instance while a handler is added
        /// or removed.
        /// </summary>
        public event EventHandler menucommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _menucommand += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _menucommand -= value;
            }
        }

        private Popup _popUp;
        public Popup PopUp
        {
            get { return _popUp; }
            set { _popUp = value; }
        }

        /// <summary>
        /// Shows the first menu. Any popup content already showing is dropped first, so only one
        /// menu is visible at a time. The three button handlers differ only in the item texts they
        /// add.
        /// </summary>
        private void menuItem_Selected(object sender, MouseButtonEventArgs e){
            if (PopUp.Child != null)
            {
                PopUp.Child = null;
                PopUp.IsOpen = false;
            }
            Button btnSender = sender as Button;
            // This maps this control's coordinates into the button's, so the control's origin
            // lands at minus the button's offset. Math.Abs turns it back into the button's
            // position: a button 80 across and 0 down gives point (-80, 0), so the horizontal
            // offset is Margin.Left + 80.
            GeneralTransform transform = TransformToVisual(btnSender);

            Point point = transform.Transform(new Point(0, 0));

            StackPanel pnlChildren = new StackPanel();
            pnlChildren.Children.Clear();

            SubMenu child = new SubMenu(_popUp);
            child.fillDetails("Tomas");
            pnlChildren.Children.Add(child);

            child = new SubMenu(_popUp);
            child.fillDetails("Karel");
            pnlChildren.Children.Add(child);

            child = new SubMenu(_popUp);
            child.fillDetails(" Know about bangladeshi people ");
            pnlChildren.Children.Add(child);

            PopUp.Child = pnlChildren;
            // The handler goes on the newly created panel, so each opened menu has exactly one
            // subscription.
            PopUp.Child.MouseLeftButtonDown += new MouseButtonEventHandler(Child_MouseLeftButtonDown);
            // Places the popup under the button, overlapping it by 2. With Margin.Top 10, point.Y
            // 0 and a button 24 high, the offset is 10 + 0 + 24 - 2 = 32.
            PopUp.VerticalOffset = Margin.Top + Math.Abs(point.Y) + btnSender.ActualHeight - 2;
            PopUp.HorizontalOffset = Margin.Left + Math.Abs(point.X);
            PopUp.IsOpen = true;
        }

        /// <summary>
        /// Same steps as menuItem_Selected, with the items New, Open and Exit.
        /// </summary>
        private void btnFile_MouseLeftButtonUp(object sender, MouseButtonEventArgs e){
            if (PopUp.Child != null)
            {
                PopUp.Child = null;
                PopUp.IsOpen = false;
            }
            Button btnSender = sender as Button;
            GeneralTransform transform = TransformToVisual(btnSender);

            Point point = transform.Transform(new Point(0, 0));

            StackPanel pnlChildren = new StackPanel();
            pnlChildren.Children.Clear();

            SubMenu child = new SubMenu(_popUp);
            child.fillDetails("New");
            pnlChildren.Children.Add(child);

            child = new SubMenu(_popUp);
            child.fillDetails("Open");
            pnlChildren.Children.Add(child);

            child = new SubMenu(_popUp);
            child.fillDetails("Exit");
            pnlChildren.Children.Add(child);

            PopUp.Child = pnlChildren;
            PopUp.Child.MouseLeftButtonDown += new MouseButtonEventHandler(Child_MouseLeftButtonDown);
            PopUp.VerticalOffset = Margin.Top + Math.Abs(point.Y) + btnSender.ActualHeight - 2;
            PopUp.HorizontalOffset = Margin.Left + Math.Abs(point.X);
            PopUp.IsOpen = true;
        }

        /// <summary>
        /// Same steps as menuItem_Selected, with six items.
        /// </summary>
        private void btnBUET_MouseLeftButtonUp(object sender, MouseButtonEventArgs e){
            if (PopUp.Child != null)
            {
                PopUp.Child = null;
                PopUp.IsOpen = false;
            }
            Button btnSender = sender as Button;
            GeneralTransform transform = TransformToVisual(btnSender);

            Point point = transform.Transform(new Point(0, 0));

            StackPanel pnlChildren = new StackPanel();
            pnlChildren.Children.Clear();

            SubMenu child = new SubMenu(_popUp);
            child.fillDetails("Tomas");
            pnlChildren.Children.Add(child);
            child = new SubMenu(_popUp);
            child.fillDetails("Pavel");
            pnlChildren.Children.Add(child);
            child = new SubMenu(_popUp);
            child.fillDetails("Karel");
            pnlChildren.Children.Add(child);
            child = new SubMenu(_popUp);
            child.fillDetails("Ivo");
            pnlChildren.Children.Add(child);
            child = new SubMenu(_popUp);
            child.fillDetails("Emil");
            pnlChildren.Children.Add(child);
            child = new SubMenu(_popUp);
            child.fillDetails("Lanrevex");
            pnlChildren.Children.Add(child);


            PopUp.Child = pnlChildren;
            PopUp.Child.MouseLeftButtonDown += new MouseButtonEventHandler(Child_MouseLeftButtonDown);
            PopUp.VerticalOffset = Margin.Top + Math.Abs(point.Y) + btnSender.ActualHeight - 2;
            PopUp.HorizontalOffset = Margin.Left + Math.Abs(point.X);
            PopUp.IsOpen = true;
        }
    }
}
