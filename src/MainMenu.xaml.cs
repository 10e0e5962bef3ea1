/*
 * Top menu bar with four buttons and two flag images. Hovering a button opens a drop-down of
 * SubMenu entries, and clicking a flag switches the interface between Greek and English. All four
 * drop-downs share one Popup: each mouse move over a button discards the popup's content, builds a
 * fresh StackPanel of entries in the language held in _Language, places it under that button and
 * opens it. A click inside the panel reads the clicked entry's text, raises menucommand with that
 * text as sender and closes the popup; leaving the panel also closes it. Flag clicks update the
 * button captions at once and raise LanguageChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Runtime;
using System.Windows.Media.Effects;

namespace DorneRix
{
    public partial class MainMenu : UserControl
    {

            /// <summary>
            /// Raised with the clicked caption string as the sender and null arguments. Subscribers
            /// must cast the sender to string, and most captions differ between Greek and English,
            /// so both forms identify the same entry.
            /// </summary>
            public event EventHandler menucommand;
        /// <summary>
        /// The value 1 selects Greek text and any other value selects English. It is read each time
        /// a drop-down is built, so drop-downs start in Greek.
        /// </summary>
        public int _Language = 1;

        /// <summary>
        /// Raised after a flag click with the new language code, 1 or 0, boxed as the sender and
        /// null arguments.
        /// </summary>
        public event EventHandler LanguageChanged;
        /// <summary>
        /// One popup serves all four drop-downs and is handed to every SubMenu. Only one drop-down
        /// shows at a time, because each builder replaces the popup's child.
        /// </summary>
        Popup _popUp;
        public MainMenu()
        {
            InitializeComponent();
            _popUp = new Popup();
        }


        
        /// <summary>
        /// Wraps the same field the builders read, so assigning a new Popup redirects all later
        /// drop-downs.
        /// </summary>
        public Popup PopUp
        {
            get { return _popUp; }
            set { _popUp = value; }
        }

       

        /// <summary>
        /// Attached to each freshly built panel, so clicks on any entry bubble up here.
        /// OriginalSource is the innermost element hit. Only a TextBlock or a Rectangle raises
        /// menucommand; any other source just closes the popup.
        /// </summary>
        private void Child_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.OriginalSource is TextBlock)
            {
                string name = ((TextBlock)e.OriginalSource).Text;

                if (menucommand != null)
                    menucommand(name, null);
            }
            else if (e.OriginalSource is Rectangle)
            {
                string name = string.Empty;
                
                // A Rectangle hit is resolved through its parent, which must be a Grid. The loop
                // overwrites name on every TextBlock, so the last TextBlock in that Grid wins, and
                // name stays empty if there is none.
                foreach (FrameworkElement item in ((Grid)((Rectangle)e.OriginalSource).Parent).Children)
                {
                    if (item is TextBlock)
                    {
                        name = ((TextBlock)item).Text;
                    }
                }
                
                if (menucommand != null)
                    menucommand(name, null);
            }
            
            

            // Runs whichever branch was taken, so any click in the panel dismisses the drop-down.
            PopUp.IsOpen = false;
        }

        /// <summary>
        /// Fires when the pointer leaves the panel. The next move over a button reopens the popup
        /// with freshly built content.
        /// </summary>
        private void Child_MouseLeave(object sender, MouseEventArgs e)
        {
            PopUp.IsOpen = false;
        }

        /// <summary>
        /// Only the four button captions change here. An open drop-down keeps its old text until a
        /// button is hovered again and its panel is rebuilt from the new _Language.
        /// </summary>
        public void ChangeLanguage(int Languagevar)
        {
            _Language = Languagevar;

            if (_Language == 1)
            {
                btn1text.Text = "Η Εταιρεία";  //COMPANY
                btn2text.Text = "Προιόντα";  //PRODUCTS
                btn3text.Text = "Ειδικότητες";  //Medical Sectors
                btn4text.Text = "Υπηρεσίες";  //Services
            }
            else
            {
                btn1text.Text = "Company";
                btn2text.Text = "Products";
                btn3text.Text = "Medical";
                btn4text.Text = "Services";

            }
        }
        private void btn3sub()
        {

        
        }
        private void btn4sub()
        {

        }
        private void btn1sub()
        {

        
        }
        private void btn2sub()
        {

        }

        /// <summary>
        /// Storyboards defined in the XAML: hovering a flag plays its animation, and leaving it
        /// stops the animation.
        /// </summary>
        private void imgen1_MouseMove(object sender, MouseEventArgs e)
        {
            imgen.Begin();
        }

        private void imgen1_MouseLeave(object sender, MouseEventArgs e)
        {
            imgen.Stop();
        }

        private void imggr1_MouseMove(object sender, MouseEventArgs e)
        {
            imggr.Begin();


        }

        private void imggr1_MouseLeave(object sender, MouseEventArgs e)
        {
            imggr.Stop();
        }

        /// <summary>
        /// The language is set before the event is raised, so handlers already see the new
        /// captions. The English flag below does the same with code 0.
        /// </summary>
        private void imggr1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ChangeLanguage(1);
            
            if (LanguageChanged != null)
                LanguageChanged(1, null);
        }

        private void imgen1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ChangeLanguage(0);
            
            if (LanguageChanged != null)
                LanguageChanged(0, null);
        }

        /// <summary>
        /// Runs on every pointer move over the button, not only on entry, so the panel is rebuilt
        /// and reopened repeatedly while the pointer stays there. The three other button handlers
        /// follow the same steps with different entries.
        /// </summary>
        private void btn4_MouseMove(object sender, MouseEventArgs e)
        {

            // Dropping the old child detaches the previous panel together with its handlers, so
            // click and leave handlers never accumulate on a single panel.
            if (this.PopUp.Child != null)
            {
                this.PopUp.Child = null;
                this.PopUp.IsOpen = false;

            }

            // The handler expects a Button as sender, because the button's position and height are
            // needed to place the popup.
            Button senderButton = sender as Button;
            // Mapping the menu's origin into button coordinates gives the negative of the button's
            // offset inside the menu. For example, a button 120 px from the menu's left edge
            // yields an X of -120, and Math.Abs turns it back into 120.
            GeneralTransform gt = this.TransformToVisual(senderButton);
            Point location = gt.Transform(new Point(0, 0));

            #region --pupup control---

            StackPanel PopupPanel = new StackPanel();

            PopupPanel.Children.Clear();


            // Each entry receives the shared popup, so it refers to the same instance this method
            // opens.
            SubMenu oMenuControl = new SubMenu(_popUp);
            if(_Language == 1)
                oMenuControl.fillDetails("Έρευνα και Ανάπτυξη"); //R&D
            else
                oMenuControl.fillDetails("Research and Development"); //R&D
            


            PopupPanel.Children.Add(oMenuControl);


            oMenuControl = new SubMenu(_popUp);
            if (_Language == 1)
                oMenuControl.fillDetails("Τεχνική Υποστήριξη"); //Tech Support
            else
                oMenuControl.fillDetails("Technical Support"); //Tech Support
            PopupPanel.Children.Add(oMenuControl);

            this.PopUp.Child = PopupPanel;
            // Handlers go on the panel rather than on each entry; clicks anywhere inside it reach
            // one handler.
            this.PopUp.Child.MouseLeftButtonDown += new MouseButtonEventHandler(Child_MouseLeftButtonDown);


            this.PopUp.Child.MouseLeave += new MouseEventHandler(Child_MouseLeave);
            // The popup's top sits 2 px above the button's bottom edge, so the two overlap. For
            // example, a top margin of 10, a button 5 px down and a height of 30 give 10 + 5 + 30
            // - 2 = 43.
            this.PopUp.VerticalOffset = this.Margin.Top + Math.Abs(location.Y) + senderButton.ActualHeight - 2;
            // The left edge lines up with the button: the menu's left margin plus the button's
            // horizontal offset inside the menu.
            this.PopUp.HorizontalOffset = this.Margin.Left + Math.Abs(location.X);

            this.PopUp.IsOpen = true;


            #endregion

        }

        /// <summary>
        /// Same rebuild as above, with sixteen entries. Every entry has a Greek and an English
        /// caption except the two IVF entries, which read the same in both languages.
        /// </summary>
        private void btn3_MouseMove(object sender, MouseEventArgs e)
        {

            
            
                if (this.PopUp.Child != null)
                {
                    this.PopUp.Child = null;
                    this.PopUp.IsOpen = false;

                }

                Button senderButton = sender as Button;
                GeneralTransform gt = this.TransformToVisual(senderButton);
                Point location = gt.Transform(new Point(0, 0));

            #region --pupup control---

                StackPanel PopupPanel = new StackPanel();

                PopupPanel.Children.Clear();


                SubMenu oMenuControl = new SubMenu(_popUp);

            if (_Language == 1)
                oMenuControl.fillDetails("Αγγειολογικό");   //Angiology
            else
                oMenuControl.fillDetails("Angiology");   //Angiology
                PopupPanel.Children.Add(oMenuControl);


            oMenuControl = new SubMenu(_popUp);

            if (_Language == 1)
                oMenuControl.fillDetails("Αισθητική Ιατρική"); //Aesthetic Medicine
            else
                oMenuControl.fillDetails("Aesthetic Medicine"); //Aesthetic Medicine

                PopupPanel.Children.Add(oMenuControl);


            oMenuControl = new SubMenu(_popUp);

            if (_Language == 1)
                oMenuControl.fillDetails("Ακτινολογικό"); //Radiography
            else
                oMenuControl.fillDetails("Radiography"); //Radiography

                PopupPanel.Children.Add(oMenuControl);

            oMenuControl = new SubMenu(_popUp);

            if (_Language == 1)
                oMenuControl.fillDetails("Γαστρεντερολογικό"); //Gastrology
            else
                oMenuControl.fillDetails("Gastrology"); //Gastrology

                PopupPanel.Children.Add(oMenuControl);


            oMenuControl = new SubMenu(_popUp);

            if (_Language == 1)
                oMenuControl.fillDetails("Γυναικολογικό - Μαιευτικό"); //Gynaecology - Obstetrics
            else
                oMenuControl.fillDetails("Gynaecology - Obstetrics"); //Gynaecology - Obstetrics


                PopupPanel.Children.Add(oMenuControl);

            oMenuControl = new SubMenu(_popUp);

            if (_Language == 1)
                oMenuControl.fillDetails("Δερματολογικό"); //Dermatology
            else
                oMenuControl.fillDetails("Dermatology"); //Dermatology



            PopupPanel.Children.Add(oMenuControl);

            // These two captions need no language branch; menucommand carries this exact text in
            // either language.
            oMenuControl = new SubMenu(_popUp);
                oMenuControl.fillDetails("IVF Personal");
                PopupPanel.Children.Add(oMenuControl);

                oMenuControl = new SubMenu(_popUp);
                oMenuControl.fillDetails("IVF Pro");
                PopupPanel.Children.Add(oMenuControl);

                oMenuControl = new SubMenu(_popUp);

            if (_Language == 1)
                oMenuControl.fillDetails("Καρδιολογικό"); //Cardiology
            else
                oMenuControl.fillDetails("Cardiology"); //Cardiology

                PopupPanel.Children.Add(oMenuControl);


            oMenuControl = new SubMenu(_popUp);

            if (_Language == 1)
                oMenuControl.fillDetails("Νευρολογικό"); //Neurology
            else
                oMenuControl.fillDetails("Neurology"); //Neurology
                PopupPanel.Children.Add(oMenuControl);

            oMenuControl = new SubMenu(_popUp);

            if (_Language == 1)
                oMenuControl.fillDetails("Ουροδυναμικό"); //Urodynamic
            else
                oMenuControl.fillDetails("Urodynamic"); //Urodynamic

                PopupPanel.Children.Add(oMenuControl);

            oMenuControl = new SubMenu(_popUp);

            if (_Language == 1)
                oMenuControl.fillDetails("Οφθαλμολογικό"); //Ophthalmology
            else
                oMenuControl.fillDetails("Ophthalmology"); //Ophthalmology



            PopupPanel.Children.Add(oMenuControl);

            oMenuControl = new SubMenu(_popUp);

            if (_Language == 1)
                oMenuControl.fillDetails("Παθολογικό"); //Pathology
            else
                oMenuControl.fillDetails("Pathology"); //Pathology

            PopupPanel.Children.Add(oMenuControl);


            oMenuControl = new SubMenu(_popUp);

            if (_Language == 1)
                oMenuControl.fillDetails("Φυσιατρικό"); //Physiatry
            else
                oMenuControl.fillDetails("Physiatry"); //Physiatry

            PopupPanel.Children.Add(oMenuControl);

            oMenuControl = new SubMenu(_popUp);

            if (_Language == 1)
                oMenuControl.fillDetails("Χειρουργικό"); //Surgery
            else
                oMenuControl.fillDetails("Surgery"); //Surgery


            PopupPanel.Children.Add(oMenuControl);

            oMenuControl = new SubMenu(_popUp);

            if (_Language == 1)
                oMenuControl.fillDetails("ΩΡΛ"); //ORL
            else
                oMenuControl.fillDetails("ORL"); //ORL

            PopupPanel.Children.Add(oMenuControl);

            // Opening follows the same placement rule as the other drop-downs, so the popup always
            // lands right under whichever button fired.
            this.PopUp.Child = PopupPanel;
                this.PopUp.Child.MouseLeftButtonDown += new MouseButtonEventHandler(Child_MouseLeftButtonDown);

            
            this.PopUp.Child.MouseLeave += new MouseEventHandler(Child_MouseLeave);
                this.PopUp.VerticalOffset = this.Margin.Top + Math.Abs(location.Y) + senderButton.ActualHeight - 2;
                this.PopUp.HorizontalOffset = this.Margin.Left + Math.Abs(location.X);

                this.PopUp.IsOpen = true;


                #endregion

        }

        /// <summary>
        /// Eight entries whose captions are identical in both languages, so this drop-down never
        /// consults _Language.
        /// </summary>
        private void btn2_MouseMove(object sender, MouseEventArgs e)
        {
            


                
      
                if (this.PopUp.Child != null)
                {
                    this.PopUp.Child = null;
                    this.PopUp.IsOpen = false;

                }

                Button senderButton = sender as Button;
                GeneralTransform gt = this.TransformToVisual(senderButton);
            Point location = gt.Transform(new Point(0, 0));

            #region --pupup control---

                StackPanel PopupPanel = new StackPanel();

                PopupPanel.Children.Clear();


                SubMenu oMenuControl = new SubMenu(_popUp);
                oMenuControl.fillDetails("TELVIVEX Basic");

                PopupPanel.Children.Add(oMenuControl);


                oMenuControl = new SubMenu(_popUp);
                oMenuControl.fillDetails("Capture & Imaging");

                PopupPanel.Children.Add(oMenuControl);


                oMenuControl = new SubMenu(_popUp);
                oMenuControl.fillDetails("Statistics");

                PopupPanel.Children.Add(oMenuControl);

                oMenuControl = new SubMenu(_popUp);
                oMenuControl.fillDetails("Images Data Mining");

                PopupPanel.Children.Add(oMenuControl);


                oMenuControl = new SubMenu(_popUp);
                oMenuControl.fillDetails("Reporting Engine");

                PopupPanel.Children.Add(oMenuControl);

                oMenuControl = new SubMenu(_popUp);
                oMenuControl.fillDetails("TELVIVEX PDA");



                PopupPanel.Children.Add(oMenuControl);

                oMenuControl = new SubMenu(_popUp);
                oMenuControl.fillDetails("DICOM Tools");

                PopupPanel.Children.Add(oMenuControl);

                oMenuControl = new SubMenu(_popUp);
                oMenuControl.fillDetails("HL7 Integration");

                PopupPanel.Children.Add(oMenuControl);



                // Only the entry list differs here; clearing, placing and opening match the other
                // three handlers.
                this.PopUp.Child = PopupPanel;
                this.PopUp.Child.MouseLeftButtonDown += new MouseButtonEventHandler(Child_MouseLeftButtonDown);


                this.PopUp.Child.MouseLeave += new MouseEventHandler(Child_MouseLeave);
                this.PopUp.VerticalOffset = this.Margin.Top + Math.Abs(location.Y) + senderButton.ActualHeight - 2;
                this.PopUp.HorizontalOffset = this.Margin.Left + Math.Abs(location.X);

                this.PopUp.IsOpen = true;


                #endregion

        }

        /// <summary>
        /// Four entries, each with a Greek and an English caption, built with the same clear, place
        /// and open steps.
        /// </summary>
        private void btn1_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.PopUp.Child != null)
                {
                    this.PopUp.Child = null;
                    this.PopUp.IsOpen = false;

                }

                Button senderButton = sender as Button;
                GeneralTransform gt = this.TransformToVisual(senderButton);
            Point location = gt.Transform(new Point(0, 0));

            #region --pupup control---

                StackPanel PopupPanel = new StackPanel();

                PopupPanel.Children.Clear();


                SubMenu oMenuControl = new SubMenu(_popUp);
            if (_Language == 1)
                oMenuControl.fillDetails("Νέα"); //NEWS
            else
                oMenuControl.fillDetails("News"); //NEWS


                PopupPanel.Children.Add(oMenuControl);


                oMenuControl = new SubMenu(_popUp);
            if (_Language == 1)
                oMenuControl.fillDetails("Επικοινωνία"); //Contact
            else
                oMenuControl.fillDetails("Contact"); //Contact


                PopupPanel.Children.Add(oMenuControl);


                oMenuControl = new SubMenu(_popUp);
            if (_Language == 1)
                oMenuControl.fillDetails("Σύνδεσμοι");  //Links
            else
                oMenuControl.fillDetails("Links");  //Links


                PopupPanel.Children.Add(oMenuControl);

                // The English caption here is "Terms of Use", and that caption is the text
                // menucommand reports for this entry.
                oMenuControl = new SubMenu(_popUp);
            if (_Language == 1)
                oMenuControl.fillDetails("Όροι Χρήσης"); //Legal
            else
                oMenuControl.fillDetails("Terms of Use"); //Legal

                PopupPanel.Children.Add(oMenuControl);

                this.PopUp.Child = PopupPanel;
                this.PopUp.Child.MouseLeftButtonDown += new MouseButtonEventHandler(Child_MouseLeftButtonDown);


                this.PopUp.Child.MouseLeave += new MouseEventHandler(Child_MouseLeave);
                this.PopUp.VerticalOffset = this.Margin.Top + Math.Abs(location.Y) + senderButton.ActualHeight - 2;
                this.PopUp.HorizontalOffset = this.Margin.Left + Math.Abs(location.X);

                this.PopUp.IsOpen = true;


                #endregion

        }

       
    }
}
