/*
 * Each test feeds newline-separated pointer commands to Host.Program.Run, which starts a fresh App
 * unless one is passed in, and captures everything it prints. LastScreen keeps only the final
 * screen: its page line, then one line per open popup with the popup's offsets. Page items list
 * captions and bracketed image names in tree order, and a trailing "*" marks an item held by a
 * running storyboard. Passing a test's own App lets it inspect the component tree after the
 * commands have run.
 */
using System.IO;
using System.Linq;
using DorneRix;
using Xunit;

namespace Tests
{
    /// <summary>Each test types commands into the host, which starts the real App, and reads the screens it prints.</summary>
    public class MenuTests
    {
        /// <summary>
        /// The page's captions with the bracketed names of the images among them, as printed at
        /// start.
        /// </summary>
        const string Greek = "[image1] | Η Εταιρεία | [image2] | Προιόντα | [image3] | Ειδικότητες | [image4] | Υπηρεσίες";
        /// <summary>
        /// The two flag images come after the captions in tree order, so they are appended to every
        /// page line.
        /// </summary>
        const string Flags = " | [imggr1] | [imgen1]";
        /// <summary>
        /// The list opened by btn1, at offset 10,35.
        /// </summary>
        const string Company = "popup 10,35: Νέα | Επικοινωνία | Σύνδεσμοι | Όροι Χρήσης";

        /// <summary>The screen printed after the last command: its page line, then its popup lines.</summary>
        static string[] LastScreen(string commands, App app = null)
        {
            var output = new StringWriter();
            Host.Program.Run(app ?? new App(), new StringReader(commands), output);
            string[] lines = output.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries);
            // Start always prints a screen, so a page line exists; the lines after the last one
            // are that screen's popups.
            int page = System.Array.FindLastIndex(lines, l => l.StartsWith("page: "));
            return lines.Skip(page).ToArray();
        }

        [Fact]
        public void StartShowsTheFourGreekCaptions()
        {
            // Empty input runs only startup, printing the page with no popup open.
            Assert.Equal(new[] { "page: " + Greek + Flags }, LastScreen(""));
        }

        [Fact]
        public void MovingOntoAnotherButtonReplacesTheOpenList()
        {
            // Only btn4's popup line remains, so the list opened by btn1 is closed when the second
            // one opens.
            Assert.Equal(new[] { "page: " + Greek + Flags, "popup 370,35: Έρευνα και Ανάπτυξη | Τεχνική Υποστήριξη" },
                LastScreen("move btn1\nmove btn4"));
        }

        /// <summary>Each button builds its own list, placed under it by the menu's margin and the button's offset.</summary>
        [Theory]
        [InlineData("btn1", "popup 10,35: ", 4)]
        [InlineData("btn2", "popup 130,35: ", 8)]
        [InlineData("btn3", "popup 250,35: ", 16)]
        [InlineData("btn4", "popup 370,35: ", 2)]
        public void EachButtonOpensItsListUnderIt(string button, string placed, int entries)
        {
            // Index 1 is the first popup line; the test fails if none opened.
            string popup = LastScreen("move " + button)[1];
            Assert.StartsWith(placed, popup);
            // Entries are counted by splitting on the same separator Items joins with.
            Assert.Equal(entries, popup.Substring(placed.Length).Split(" | ").Length);
        }

        [Fact]
        public void ClickingAnEntrySendsItsTitleAndClosesTheList()
        {
            Assert.Equal(new[] { "page: " + Greek + Flags + " | You clicked the menuitem : Επικοινωνία" },
                LastScreen("move btn1\nclick Επικοινωνία"));
        }

        [Fact]
        public void ClickingAnEntrysBackgroundSendsTheTitleBesideIt()
        {
            // "rectangle#3" picks the third element named rectangle, searching the page before the
            // popups; the expected text is that of the third entry.
            Assert.Equal(new[] { "page: " + Greek + Flags + " | You clicked the menuitem : Σύνδεσμοι" },
                LastScreen("move btn1\nclick rectangle#3"));
        }

        [Fact]
        public void LeavingTheListClosesItButMovingBetweenEntriesDoesNot()
        {
            // Two lines means the page plus one open popup, still open after moving between
            // entries.
            Assert.Equal(2, LastScreen("move btn1\nmove Νέα\nmove Επικοινωνία").Length);
            // Moving onto a page text leaves only the page line.
            Assert.Single(LastScreen("move btn1\nmove Νέα\nmove Επικοινωνία\nmove txtblock"));
        }

        [Fact]
        public void ClickingThePageClosesTheListAndDropsItsEntries()
        {
            var app = new App();
            Assert.Equal(new[] { "page: " + Greek + Flags }, LastScreen("move btn1\nclick txtblock", app));
            // FindName reaches mainMenu through the Page's namescope, checking that the popup's
            // Child was cleared and not just hidden.
            Assert.Null(((MainMenu)((Page)app.RootVisual).FindName("mainMenu")).PopUp.Child);
        }

        [Fact]
        public void ClickingThePageWithNoListOpenChangesNothing()
        {
            Assert.Equal(new[] { "page: " + Greek + Flags }, LastScreen("click txtblock"));
        }

        [Fact]
        public void TheFlagsSwitchTheCaptionsAndTheListsBuiltAfter()
        {
            // After imgen1, both the captions and a list opened afterwards come out in English.
            string[] english = LastScreen("click imgen1\nmove btn3");
            Assert.Equal("page: [image1] | Company | [image2] | Products | [image3] | Medical | [image4] | Services" + Flags, english[0]);
            Assert.Contains(" | Pathology | Physiatry | Surgery | ", english[1]);
            // Clicking imggr1 afterwards restores the Greek captions and the Greek list of btn1.
            Assert.Equal(new[] { "page: " + Greek + Flags, Company }, LastScreen("click imgen1\nclick imggr1\nmove btn1"));
        }

        [Fact]
        public void TheFlagIsMarkedWhileThePointerIsOnIt()
        {
            // The star appears only while the pointer rests on the flag and is gone once the
            // pointer moves to the page text.
            Assert.Equal("page: " + Greek + " | [imggr1]* | [imgen1]", LastScreen("move imggr1")[0]);
            Assert.Equal("page: " + Greek + Flags, LastScreen("move imggr1\nmove txtblock")[0]);
        }

        [Fact]
        public void AnEntryIsMarkedWhileThePointerIsOnIt()
        {
            Assert.Equal("popup 10,35: Νέα* | Επικοινωνία | Σύνδεσμοι | Όροι Χρήσης", LastScreen("move btn1\nmove Νέα")[1]);
            // Moving to another entry moves the star with it, so the previous entry's storyboard
            // has stopped.
            Assert.Equal("popup 10,35: Νέα | Επικοινωνία* | Σύνδεσμοι | Όροι Χρήσης", LastScreen("move btn1\nmove Νέα\nmove Επικοινωνία")[1]);
        }
    }
}
