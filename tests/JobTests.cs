/*
 * Runs Form1 end to end against the files it keeps in the working directory. Each test gets a new
 * empty temporary directory as its current directory, and Dispose restores the old directory and
 * proxy and deletes the temporary one. Start must run first: it seeds the database files and opens
 * the form that every other helper reads. The helpers find controls by name or by the imdbID in
 * their Tag, read the labels in reading order, and parse a saved file back into one field per
 * item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Show_Tracker.Tests
{
    //Drives Form1 as its user does, in a fresh working directory, with the OMDb stand-in of stubs/ behind http_proxy
    public class JobTests : IDisposable
    {
        /// <summary>
        /// The two series also carry season and episode values, which the watching view is expected
        /// to show and save.
        /// </summary>
        private const string StarWars = "{\"Title\":\"Star Wars\",\"imdbID\":\"tt0076759\",\"Type\":\"movie\",\"Poster\":\"N/A\",\"Director\":\"George Lucas\",\"Released\":\"25 May 1977\"}";
        private const string StarIsBorn = "{\"Title\":\"A Star Is Born\",\"imdbID\":\"tt1517451\",\"Type\":\"movie\",\"Poster\":\"N/A\",\"Director\":\"Bradley Cooper\",\"Released\":\"05 Oct 2018\"}";
        private const string NextGeneration = "{\"Title\":\"Star Trek: The Next Generation\",\"imdbID\":\"tt0092455\",\"Type\":\"series\",\"Poster\":\"N/A\",\"Director\":\"N/A\",\"Released\":\"28 Sep 1987\",\"season\":2,\"episode\":5}";
        private const string CloneWars = "{\"Title\":\"Star Wars: The Clone Wars\",\"imdbID\":\"tt0458290\",\"Type\":\"series\",\"Poster\":\"N/A\",\"Director\":\"N/A\",\"Released\":\"03 Oct 2008\",\"season\":1,\"episode\":1}";

        /// <summary>
        /// These three are captured at construction so Dispose can put them back after the test has
        /// changed them.
        /// </summary>
        private readonly string oldDirectory = Directory.GetCurrentDirectory();
        /// <summary>
        /// A random name gives each test its own empty directory, so no database file exists until
        /// Start or the form writes one.
        /// </summary>
        private readonly string directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly IWebProxy online = WebRequest.DefaultWebProxy;
        /// <summary>
        /// Set by Start; the null check in Dispose covers a test that fails before the form exists.
        /// </summary>
        private Form1 form;

        public JobTests()
        {
            // The directory has to exist before it can become the current one.
            Directory.CreateDirectory(directory);
            Directory.SetCurrentDirectory(directory);
        }

        public void Dispose()
        {
            form?.Dispose();
            WebRequest.DefaultWebProxy = online;
            // The test switches back out of the directory before deleting it, because on Windows
            // the current directory cannot be deleted.
            Directory.SetCurrentDirectory(oldDirectory);
            Directory.Delete(directory, true);
        }

        private void Start(string movies = null, string watching = null, string completed = null)
        {
            // This wraps the comma-joined items in brackets, so Start(a + "," + b) gives a
            // two-item JSON array. A null argument leaves that file absent rather than empty.
            if (movies != null) File.WriteAllText("MovieDatabase.txt", "[" + movies + "]");
            if (watching != null) File.WriteAllText("WatchingDatabase.txt", "[" + watching + "]");
            if (completed != null) File.WriteAllText("CompletedDatabase.txt", "[" + completed + "]");
            // All seeded files are written before the form is created.
            form = new Form1();
            form.Show();
        }

        //Nothing listens there, so every request is refused as when offline
        private static void Offline() => WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");

        /// <summary>
        /// The lookup is by Name among the form's direct controls, and the cast throws if that
        /// control is not a Button.
        /// </summary>
        private void Click(string name) => ((Button)form.Controls[name]).PerformClick();

        private void Search(string text)
        {
            // After a successful search the box is expected to be cleared, but after a failed one
            // its text is kept.
            form.Controls["searchBox"].Text = text;
            Click("searchButton");
        }

        //The controls of one item, top to bottom
        private List<Control> Tagged(string imdbID) =>
            form.Controls.Cast<Control>().Where(c => imdbID.Equals(c.Tag)).OrderBy(c => c.Top).ToList();

        //What the window shows, in reading order
        private List<string> Texts() =>
            form.Controls.OfType<Label>().OrderBy(l => l.Top).ThenBy(l => l.Left).Select(l => l.Text).ToList();

        /// <summary>
        /// A missing field yields null. Numbers come back as their text, which is why the season
        /// and episode checks parse them with decimal.Parse.
        /// </summary>
        private static List<string> Saved(string file, string field = "Title") =>
            JArray.Parse(File.ReadAllText(file)).Select(item => (string)item[field]).ToList();

        [Fact]
        public void Start_ShowsTheWindow()
        {
            Start();
            Assert.Equal("Show Tracker", form.Text);
            Assert.Equal(new[] { "Both", "Movies", "Shows" }, new[] { "radioButton1", "radioButton2", "radioButton3" }.Select(n => form.Controls[n].Text));
            Assert.All(new[] { "searchBox", "searchButton", "button1", "button2", "button3" }, n => Assert.NotNull(form.Controls[n]));
            Assert.StartsWith("Click a button to view your various libraries", form.Controls["IntroText"].Text);
        }

        [Fact]
        public void Search_ShowsMoviesAndShowsButNoGames()
        {
            Start();
            Search("star");
            var texts = Texts();
            // There are four results, each with one "Title:" label; the game in the results is
            // expected to produce no labels at all.
            Assert.Equal(4, texts.Count(t => t == "Title:"));
            Assert.Contains("Star Wars", texts);
            Assert.Contains("1977", texts);
            // A series is expected to show a span of years where a movie shows a single year.
            Assert.Contains("1987-1994", texts);
            Assert.Contains("A Star Is Born", texts);
            Assert.Contains("Star Trek: The Next Generation", texts);
            Assert.Contains("Star Wars: The Clone Wars", texts);
            Assert.DoesNotContain("Star Wars: Battlefront", texts);
            // This expects four picture boxes that hold an image, one per result.
            Assert.Equal(4, form.Controls.OfType<PictureBox>().Count(p => p.Image != null));
            Assert.Equal("", form.Controls["searchBox"].Text);
        }

        [Fact]
        public void Search_MoviesOrShowsLimitTheResults_AndEnterSearches()
        {
            Start();
            ((RadioButton)form.Controls["radioButton2"]).PerformClick();
            Search("star");
            Assert.Equal(new[] { "Star Wars", "A Star Is Born" }, Texts().Where(t => t.Contains("Star")));

            ((RadioButton)form.Controls["radioButton3"]).PerformClick();
            form.Controls["searchBox"].Text = "star";
            // OnKeyPress is protected, so it is reached through reflection. (char)Keys.Enter is
            // 13, the carriage return, which should trigger the search.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form.Controls["searchBox"], new object[] { new KeyPressEventArgs((char)Keys.Enter) });
            Assert.Equal(new[] { "Star Trek: The Next Generation", "Star Wars: The Clone Wars" }, Texts().Where(t => t.Contains("Star")));
        }

        [Fact]
        public void Search_EmptyOrWithNoMatch_ShowsNothing()
        {
            Start();
            Search("star");
            // An empty search is expected to clear the results of the previous one.
            Search("");
            Assert.Empty(Texts());
            Search("no such title");
            Assert.Empty(Texts());
            Assert.Empty(form.Controls.OfType<PictureBox>());

            Offline();
            Search("star");
            // When the request is refused, a single failure label replaces the results.
            Assert.StartsWith("The search failed: ", Texts().Single());
            Assert.Equal("star", form.Controls["searchBox"].Text);
        }

        [Fact]
        public void Search_MarksWhatIsHeld()
        {
            // The arguments are positional: movies, watching and completed.
            Start(StarWars, NextGeneration, CloneWars);
            Search("star");
            var texts = Texts();
            Assert.Contains("This movie is already in your collection!", texts);
            Assert.Contains("This show is already currently being watched!", texts);
            Assert.Contains("This show has already been completed!", texts);
            // Held items get a notice instead of any tagged control, while the movie that is not
            // held keeps exactly one add button.
            Assert.Empty(Tagged("tt0076759"));
            Assert.Empty(Tagged("tt0092455"));
            Assert.Empty(Tagged("tt0458290"));
            Assert.Single(Tagged("tt1517451"));
        }

        [Fact]
        public void AddMovie_SavesItWithDirectorAndReleased()
        {
            Start();
            Search("star");
            var add = (Button)Tagged("tt1517451").Single();
            // With requests refused the add writes nothing, so adding a movie needs a successful
            // request to fetch its director and release date.
            Offline();
            add.PerformClick();
            Assert.False(File.Exists("MovieDatabase.txt"));
            WebRequest.DefaultWebProxy = online;
            add.PerformClick();
            // The third click must not add a duplicate: the button is disabled and the file still
            // holds one item.
            add.PerformClick();
            Assert.False(add.Enabled);
            Assert.Equal(new[] { "Bradley Cooper" }, Saved("MovieDatabase.txt", "Director"));
            Assert.Equal(new[] { "05 Oct 2018" }, Saved("MovieDatabase.txt", "Released"));
        }

        [Fact]
        public void AddShow_ToWatchingOrCompleted()
        {
            Start();
            Search("star");
            ((Button)Tagged("tt0092455")[0]).PerformClick();
            ((Button)Tagged("tt0458290")[1]).PerformClick();
            // Clicking every button again must leave exactly one item in each file.
            Tagged("tt0092455").ForEach(b => ((Button)b).PerformClick());
            Tagged("tt0458290").ForEach(b => ((Button)b).PerformClick());
            Assert.Equal(new[] { "Star Trek: The Next Generation" }, Saved("WatchingDatabase.txt"));
            Assert.Equal(new[] { "Star Wars: The Clone Wars" }, Saved("CompletedDatabase.txt"));
        }

        [Fact]
        public void ViewMovies_SortedWithReleasedAndDirector()
        {
            // The items are seeded in reverse title order, so the view has to sort them by title
            // to show "A Star Is Born" first.
            Start(movies: StarWars + "," + StarIsBorn);
            Click("button1");
            var texts = Texts();
            Assert.Equal(new[] { "A Star Is Born", "Star Wars" }, texts.Where(t => t.Contains("Star")));
            Assert.Contains("05 Oct 2018", texts);
            Assert.Contains("George Lucas", texts);
            Assert.Single(Tagged("tt0076759"));
        }

        [Fact]
        public void ViewWatching_SortedAndSavesSeasonAndEpisode()
        {
            Start(watching: CloneWars + "," + NextGeneration);
            Click("button2");
            Assert.Equal(new[] { "Star Trek: The Next Generation", "Star Wars: The Clone Wars" }, Texts().Where(t => t.Contains("Star")));
            // Ordered by Top, the first selector is the season and the second is the episode.
            var selectors = Tagged("tt0092455").OfType<NumericUpDown>().ToList();
            Assert.Equal(new[] { 2m, 5m }, selectors.Select(s => s.Value));
            selectors[0].Value = 3;
            selectors[1].Value = 7;
            // Each change is saved at once. The file was seeded as Clone Wars then Next Generation
            // but comes back as 3 and 1, so it is written in title order.
            Assert.Equal(new[] { 3m, 1m }, Saved("WatchingDatabase.txt", "season").Select(decimal.Parse));
            Assert.Equal(new[] { 7m, 1m }, Saved("WatchingDatabase.txt", "episode").Select(decimal.Parse));
        }

        [Fact]
        public void MarkCompleted_MovesTheShow()
        {
            Start(watching: NextGeneration + "," + CloneWars);
            Click("button2");
            ((Button)Tagged("tt0092455").Last()).PerformClick();
            Assert.Equal(new[] { "Star Wars: The Clone Wars" }, Saved("WatchingDatabase.txt"));
            Assert.Equal(new[] { "Star Trek: The Next Generation" }, Saved("CompletedDatabase.txt"));
            Assert.DoesNotContain("Star Trek: The Next Generation", Texts());
            Assert.Contains("Star Wars: The Clone Wars", Texts());
        }

        [Fact]
        public void ViewCompleted_Sorted()
        {
            Start(completed: CloneWars + "," + NextGeneration);
            Click("button3");
            Assert.Equal(new[] { "Star Trek: The Next Generation", "Star Wars: The Clone Wars" }, Texts().Where(t => t.Contains("Star")));
            Assert.Contains("28 Sep 1987", Texts());
        }

        [Fact]
        public void Cross_RemovesFromEachList()
        {
            Start(StarWars + "," + StarIsBorn, NextGeneration + "," + CloneWars, CloneWars + "," + NextGeneration);
            // Each row gives the view button, the imdbID to remove, its file, the removed title
            // and the title that must remain. The first tagged control is the cross.
            foreach (var list in new[] { new[] { "button1", "tt0076759", "MovieDatabase.txt", "Star Wars", "A Star Is Born" },
                                         new[] { "button2", "tt0092455", "WatchingDatabase.txt", "Star Trek: The Next Generation", "Star Wars: The Clone Wars" },
                                         new[] { "button3", "tt0458290", "CompletedDatabase.txt", "Star Wars: The Clone Wars", "Star Trek: The Next Generation" } })
            {
                Click(list[0]);
                ((Button)Tagged(list[1]).First()).PerformClick();
                Assert.Equal(new[] { list[4] }, Saved(list[2]));
                Assert.DoesNotContain(list[3], Texts());
                Assert.Contains(list[4], Texts());
            }
        }
    }
}
