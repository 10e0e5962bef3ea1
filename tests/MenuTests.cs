using System.IO;
using System.Linq;
using DorneRix;
using Xunit;

namespace Tests
{
    /// <summary>Each test types commands into the host, which starts the real App, and reads the screens it prints.</summary>
    public class MenuTests
    {
        /// <summary>The screen printed after the last command: its page line, then its popup lines.</summary>
        static string[] LastScreen(string commands, App app = null)
        {
            var output = new StringWriter();
            Host.Program.Run(app ?? new App(), new StringReader(commands), output);
            string[] lines = output.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries);
            int page = System.Array.FindLastIndex(lines, l => l.StartsWith("page: "));
            return lines.Skip(page).ToArray();
        }

        [Fact]
        public void StartShowsTheFourGreekCaptions()
        {
            Assert.Equal(new[] { "page: [image1] | Η Εταιρεία | [image2] | Προιόντα | [image3] | Ειδικότητες | [image4] | Υπηρεσίες | [imggr1] | [imgen1]" },
                LastScreen(""));
        }
    }
}
