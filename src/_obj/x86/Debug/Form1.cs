/*
 * Runs the whole tracker window: a search box queries the OMDb service, and three buttons show the
 * saved movie, currently-watching and completed lists. Those three lists live in memory, are
 * loaded from JSON text files in the constructor, and each change rewrites the whole matching
 * file. Every view first calls clearSearch, then lays out entries one at a time from the shared
 * labelLocations anchor, which each entry moves down by 250 pixels. Each control created for a
 * view is recorded in titles, covers, buttons or selectors, so the next clearSearch can take it
 * off the form. Add, remove and progress controls carry an imdbID in Tag, which the click and
 * value handlers use to find the list entry.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Net;

namespace Show_Tracker
{
    public class Form1 : Form
    {
        /// <summary>
        /// Every label made for the results area, including error and status labels, is kept here
        /// so clearSearch can remove it from the form.
        /// </summary>
        private List<Label> titles;
        /// <summary>
        /// Poster boxes created by populateMovie, kept so clearSearch can remove them.
        /// </summary>
        private List<PictureBox> covers;
        /// <summary>
        /// Anchor of the entry being laid out: X stays 238, the value column, while Y starts at 130
        /// and grows by 250 per entry; posters sit at X-226 and captions at X-66.
        /// </summary>
        private Point labelLocations;
        /// <summary>
        /// Search filter code: 0 searches every type, 1 only movies, 2 only series; the radio
        /// handlers set it and searchButton_Click reads it when building the request.
        /// </summary>
        private int typeToShow;
        /// <summary>
        /// Add, complete and remove buttons of the current view; besides clearSearch, the add
        /// handlers scan it to disable every button sharing a Tag.
        /// </summary>
        private List<Button> buttons;
        /// <summary>
        /// Saved movie library, mirrored in MovieDatabase.txt.
        /// </summary>
        private List<Movie> movies;
        /// <summary>
        /// Shows in progress, mirrored in WatchingDatabase.txt together with each show's season and
        /// episode.
        /// </summary>
        private List<Show> currentlyWatching;
        /// <summary>
        /// Finished shows, mirrored in CompletedDatabase.txt.
        /// </summary>
        private List<Show> completedShows;
        /// <summary>
        /// Season and episode pickers of the watching view, removed by clearSearch.
        /// </summary>
        private List<NumericUpDown> selectors;
        private TextBox searchBox;
        private Button searchButton;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private RadioButton radioButton3;
        private Button button1;
        private Button button2;
        private Button button3;
        private Label IntroText;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the controls, then creates empty lists so every list is usable when a database
        /// file is missing; any file that exists replaces its empty list with the deserialized
        /// contents.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            // 0 matches radioButton1, which the designer code starts checked.
            typeToShow = 0;
            labelLocations = new Point(238, 130);

            movies = new List<Movie>();
            currentlyWatching = new List<Show>();
            completedShows = new List<Show>();
            titles = new List<Label>();
            covers = new List<PictureBox>();
            buttons = new List<Button>();
            selectors = new List<NumericUpDown>();

            // Files are opened by relative name in the working directory, the same names the
            // handlers later write to.
            if (File.Exists("MovieDatabase.txt"))
            {
                String movieData = File.ReadAllText("MovieDatabase.txt");
                // Each file holds one JSON array, the same form the handlers serialize back.
                movies = JsonConvert.DeserializeObject<List<Movie>>(movieData);
            }

            if (File.Exists("WatchingDatabase.txt"))
            {
                String movieData = File.ReadAllText("WatchingDatabase.txt");
                currentlyWatching = JsonConvert.DeserializeObject<List<Show>>(movieData);
            }

            if (File.Exists("CompletedDatabase.txt"))
            {
                String movieData = File.ReadAllText("CompletedDatabase.txt");
                completedShows = JsonConvert.DeserializeObject<List<Show>>(movieData);
            }
        }
        //Resets the search list
        private void clearSearch()
        {
            // Restores the anchor so the next view starts again at the top row.
            labelLocations = new Point(238, 130);
            // The intro text disappears on the first search or library view and is not added back.
            this.Controls.Remove(this.IntroText);
            // Only detaches the controls from the form; the lists themselves keep their entries.
            foreach (var item in titles)
            {
                this.Controls.Remove(item);
            }
            foreach (var item in covers)
            {
                this.Controls.Remove(item);
            }
            foreach(var item in buttons)
            {
                this.Controls.Remove(item);
            }
            foreach(var item in selectors)
            {
                this.Controls.Remove(item);
            }
        }

        //Populates a single selection
        private void populateMovie(Search theMovie)
        {
            // Draws the poster and title row of one entry at the current anchor; it does not move
            // the anchor, so callers add their own rows and then advance Y by 250.
            PictureBox moviepic = new PictureBox();
            covers.Add(moviepic);
            // Example: with the anchor at (238, 130) the poster lands at (12, 130), and at 225
            // pixels tall it leaves 25 pixels before the next entry at Y 380.
            moviepic.Location = new Point(labelLocations.X - 226, labelLocations.Y);
            moviepic.Size = new Size(150, 225);
            // The service reports a missing poster as the text N/A; that case and any failed image
            // load both fall back to the bundled placeholder image.
            if (theMovie.Poster != "N/A")
            {
                try
                {
                    // Load fetches the image from the poster address synchronously, so the window
                    // waits while each poster downloads.
                    moviepic.Load(theMovie.Poster);
                }
                catch (Exception)
                {
                    moviepic.Image = Properties.Resources.noposter;
                }
            }
            else
            {
                moviepic.Image = Properties.Resources.noposter;
            }
            // Zoom keeps the poster's aspect ratio inside the 150 by 225 box.
            moviepic.SizeMode = PictureBoxSizeMode.Zoom;
            this.Controls.Add(moviepic);

            Label title = new Label();
            titles.Add(title);
            title.Text = "Title:";
            // Captions sit 66 pixels left of the value column, for example at X 172, with the
            // title row 10 pixels below the entry's top.
            title.Location = new Point(labelLocations.X - 66, labelLocations.Y + 10);
            title.Font = new Font(title.Font, FontStyle.Bold);
            title.Size = new Size(36, 13);
            title.AutoSize = true;
            this.Controls.Add(title);
            Label movieTitle = new Label();
            titles.Add(movieTitle);
            movieTitle.Text = theMovie.Title;
            movieTitle.Location = new Point(labelLocations.X, labelLocations.Y + 10);
            movieTitle.AutoSize = true;
            this.Controls.Add(movieTitle);
        }

        /// <summary>
        /// Rebuilds the results area from one synchronous OMDb search. The query text is escaped
        /// and prefixed by the filter chosen in typeToShow, then downloaded and deserialized into
        /// Movies. Each result is drawn with the add buttons or status label that match the saved
        /// lists.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            clearSearch();
            // EscapeDataString turns, for example, star wars into star%20wars, so spaces and
            // symbols survive in the query string.
            String currentSearch = Uri.EscapeDataString(searchBox.Text);
            if(typeToShow == 0)
            {
                currentSearch = "http://www.omdbapi.com/?s=" + currentSearch;
            }
            else if(typeToShow == 1)
            {
                currentSearch = "http://www.omdbapi.com/?type=movie&s=" + currentSearch;
            }
            else if(typeToShow == 2)
            {
                currentSearch = "http://www.omdbapi.com/?type=series&s=" + currentSearch;
            }
          
            string json;
            try
            {
                using (WebClient wc = new WebClient())
                {
                    // DownloadString blocks the window until the service answers or the request
                    // fails.
                    json = wc.DownloadString(currentSearch);
                }
            }
            //Shows why the search failed instead of crashing when offline or when the service answers with an error
            catch (WebException ex)
            {
                // The error label goes into titles so the next clearSearch removes it; returning
                // here also leaves the typed text in the box for another try.
                Label errorLabel = new Label();
                titles.Add(errorLabel);
                errorLabel.Text = "The search failed: " + ex.Message;
                errorLabel.Location = labelLocations;
                errorLabel.AutoSize = true;
                this.Controls.Add(errorLabel);
                return;
            }
            // Deserialization happens before the box is cleared, so the query text is only lost
            // once a response has arrived.
            Movies results = JsonConvert.DeserializeObject<Movies>(json);

            searchBox.Text = "";
            // Reads the Search list only when the service did not report failure through its
            // Response flag.
            if (results.Response != "False")
            {
                foreach (var res in results.Search)
                {
                    // Game results are skipped before any control is drawn and without moving the
                    // anchor, so they leave no gap.
                    if(res.Type == "game")
                    {
                        continue;
                    }
                    // Replaces every character outside printable ASCII (space through tilde) with
                    // a hyphen; for example, a year range written with an en dash, 2008–2013, is
                    // shown as 2008-2013.
                    res.Year = Regex.Replace(res.Year, @"[^ -~]", "-");
                    populateMovie(res);

                    // Year is drawn only in search results; the library views show Released and
                    // Director rows instead.
                    Label yearTitle = new Label();
                    titles.Add(yearTitle);
                    yearTitle.Text = "Year:";
                    yearTitle.Location = new Point(labelLocations.X - 66, labelLocations.Y + 33);
                    yearTitle.Font = new Font(yearTitle.Font, FontStyle.Bold);
                    yearTitle.Size = new Size(36, 13);
                    yearTitle.AutoSize = true;
                    this.Controls.Add(yearTitle);
                    Label movieYear = new Label();
                    titles.Add(movieYear);
                    movieYear.Text = res.Year;
                    movieYear.Location = new Point(labelLocations.X, labelLocations.Y + 33);
                    movieYear.AutoSize = true;
                    this.Controls.Add(movieYear);
                    //Check if the user already has this, and provide the appropriate button if not
                    if (res.Type.Equals("movie"))
                    {
                        //Checks if it already exists
                        Boolean exists = false;
                        // Matching is by imdbID against the saved library; results whose Type is
                        // neither movie nor series get only the title and year rows, with no
                        // button or status.
                        foreach(var item in movies)
                        {
                            if(item.imdbID == res.imdbID)
                            {
                                exists = true;
                            }
                        }
                        //If it already exists
                        if (exists)
                        {
                            Label existsLabel = new Label();
                            titles.Add(existsLabel);
                            existsLabel.Text = "This movie is already in your collection!";
                            existsLabel.Location = new Point(labelLocations.X, labelLocations.Y + 60);
                            existsLabel.Font = new Font(existsLabel.Font, FontStyle.Bold);
                            existsLabel.Size = new Size(36, 13);
                            existsLabel.AutoSize = true;
                            this.Controls.Add(existsLabel);
                        }
                        //If it does NOT already exist, make the button appear
                        else
                        {
                            Button addToLibrary = new Button();
                            // The Tag carries the imdbID that addToLibrary_Click uses to look up
                            // the full record.
                            addToLibrary.Tag = res.imdbID;
                            buttons.Add(addToLibrary);
                            addToLibrary.BackgroundImage = Properties.Resources.addToLibrary;
                            addToLibrary.BackgroundImageLayout = ImageLayout.Zoom;
                            addToLibrary.FlatStyle = FlatStyle.Flat;
                            addToLibrary.FlatAppearance.BorderSize = 0;
                            addToLibrary.Size = new Size(155, 58);
                            // Same Y+60 slot that the already-saved label uses, so each result
                            // shows either a button or a status line there.
                            addToLibrary.Location = new Point(labelLocations.X, labelLocations.Y + 60);
                            this.Controls.Add(addToLibrary);
                            addToLibrary.Click += new EventHandler(this.addToLibrary_Click);
                        }
                    }
                    else if (res.Type.Equals("series"))
                    {
                        //Checks if it's already in watching
                        int seriesExists = 0; //1 in watching, 2 in completed, 0 not existent
                        // Both lists are scanned, and the completed scan runs second, so a show
                        // found in both is reported as completed.
                        foreach(var item in currentlyWatching)
                        {
                            if(item.imdbID == res.imdbID)
                            {
                                seriesExists = 1;
                            }
                        }
                        foreach(var item in completedShows)
                        {
                            if (item.imdbID == res.imdbID)
                            {
                                seriesExists = 2;
                            }
                        }
                        if (seriesExists == 1)
                        {
                            Label existsLabel = new Label();
                            titles.Add(existsLabel);
                            existsLabel.Text = "This show is already currently being watched!";
                            existsLabel.Location = new Point(labelLocations.X, labelLocations.Y + 60);
                            existsLabel.Font = new Font(existsLabel.Font, FontStyle.Bold);
                            existsLabel.Size = new Size(36, 13);
                            existsLabel.AutoSize = true;
                            this.Controls.Add(existsLabel);
                        }
                        else if(seriesExists == 2)
                        {
                            Label existsLabel = new Label();
                            titles.Add(existsLabel);
                            existsLabel.Text = "This show has already been completed!";
                            existsLabel.Location = new Point(labelLocations.X, labelLocations.Y + 60);
                            existsLabel.Font = new Font(existsLabel.Font, FontStyle.Bold);
                            existsLabel.Size = new Size(36, 13);
                            existsLabel.AutoSize = true;
                            this.Controls.Add(existsLabel);
                        }
                        else
                        {
                            // Unsaved series get two buttons with the same Tag, one at Y+60 and
                            // one at Y+115, so clicking either one disables both.
                            Button addToCurrentlyWatching = new Button();
                            addToCurrentlyWatching.Tag = res.imdbID;
                            buttons.Add(addToCurrentlyWatching);
                            addToCurrentlyWatching.BackgroundImage = Properties.Resources.addToCurrWatch;
                            addToCurrentlyWatching.BackgroundImageLayout = ImageLayout.Zoom;
                            addToCurrentlyWatching.FlatStyle = FlatStyle.Flat;
                            addToCurrentlyWatching.FlatAppearance.BorderSize = 0;
                            addToCurrentlyWatching.Size = new Size(175, 58);
                            addToCurrentlyWatching.Location = new Point(labelLocations.X, labelLocations.Y + 60);
                            this.Controls.Add(addToCurrentlyWatching);
                            addToCurrentlyWatching.Click += new EventHandler(this.addToCurrWatch_Click);

                            Button addToCompleted = new Button();
                            addToCompleted.Tag = res.imdbID;
                            buttons.Add(addToCompleted);
                            addToCompleted.BackgroundImage = Properties.Resources.addToCompleted;
                            addToCompleted.BackgroundImageLayout = ImageLayout.Zoom;
                            addToCompleted.FlatStyle = FlatStyle.Flat;
                            addToCompleted.FlatAppearance.BorderSize = 0;
                            addToCompleted.Size = new Size(120, 58);
                            addToCompleted.Location = new Point(labelLocations.X, labelLocations.Y + 115);
                            this.Controls.Add(addToCompleted);
                            addToCompleted.Click += new EventHandler(this.addToCompleted_Click);
                        }
                    }
                    // Moves to the next entry's row; for example, the third drawn result starts at
                    // Y 630.
                    labelLocations = new Point(labelLocations.X, labelLocations.Y + 250);
                }
            }
        }

        /// <summary>
        /// Fetches the full record for the tagged imdbID by an id lookup, appends it to the library
        /// and rewrites MovieDatabase.txt. Only the clicked button is then disabled, so the same
        /// result can't be added twice.
        /// </summary>
        private void addToLibrary_Click(object sender, EventArgs e)
        {
            Button object_sender = (Button)sender;
            // The id lookup returns one full record rather than a result list, so it deserializes
            // straight into a Movie with Director and Released filled.
            string lookup = "http://www.omdbapi.com/?i=" + object_sender.Tag;
            string json;
            try
            {
                using (WebClient wc = new WebClient())
                {
                    json = wc.DownloadString(lookup);
                }
            }
            //The button stays, so it can be clicked again once the service answers
            catch (WebException)
            {
                return;
            }
            Movie results = JsonConvert.DeserializeObject<Movie>(json);
            movies.Add(results);
            String jsonMovies = JsonConvert.SerializeObject(movies);
            File.WriteAllText("MovieDatabase.txt", jsonMovies);
            object_sender.Enabled = false;
        }
        /// <summary>
        /// Same id lookup as addToLibrary_Click, but the record is deserialized as a Show and
        /// stored in the watching list and WatchingDatabase.txt.
        /// </summary>
        private void addToCurrWatch_Click(object sender, EventArgs e)
        {
            Button object_sender = (Button)sender;
            string lookup = "http://www.omdbapi.com/?i=" + object_sender.Tag;
            string json;
            try
            {
                using (WebClient wc = new WebClient())
                {
                    json = wc.DownloadString(lookup);
                }
            }
            //The button stays, so it can be clicked again once the service answers
            catch (WebException)
            {
                return;
            }
            Show results = JsonConvert.DeserializeObject<Show>(json);
            currentlyWatching.Add(results);
            String jsonMovies = JsonConvert.SerializeObject(currentlyWatching);
            File.WriteAllText("WatchingDatabase.txt", jsonMovies);
            //Stops the show being added twice, or to both lists
            foreach (var item in buttons)
            {
                // Tag is typed object, but Equals dispatches to string comparison by content, so
                // this matches the clicked button and its add-to-completed sibling.
                if (object_sender.Tag.Equals(item.Tag))
                {
                    item.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Same steps as addToCurrWatch_Click, storing the looked-up show in the completed list and
        /// CompletedDatabase.txt instead.
        /// </summary>
        private void addToCompleted_Click(object sender, EventArgs e)
        {
            Button object_sender = (Button)sender;
            string lookup = "http://www.omdbapi.com/?i=" + object_sender.Tag;
            string json;
            try
            {
                using (WebClient wc = new WebClient())
                {
                    json = wc.DownloadString(lookup);
                }
            }
            //The button stays, so it can be clicked again once the service answers
            catch (WebException)
            {
                return;
            }
            Show results = JsonConvert.DeserializeObject<Show>(json);
            completedShows.Add(results);
            String jsonMovies = JsonConvert.SerializeObject(completedShows);
            File.WriteAllText("CompletedDatabase.txt", jsonMovies);
            //Stops the show being added twice, or to both lists
            foreach (var item in buttons)
            {
                if (object_sender.Tag.Equals(item.Tag))
                {
                    item.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Each radio handler sets the filter code read by searchButton_Click: 0 adds no type
        /// parameter, 1 asks for movies, 2 asks for series.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            typeToShow = 0;
        }
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            typeToShow = 1;
        }
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            typeToShow = 2;
        }
        //Executes a search when you hit enter
        private void CheckEnterKeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter arrives as a carriage return, character 13, which is the value of Keys.Enter
            // cast to char.
            if (e.KeyChar == (char)Keys.Enter)
            {
                searchButton.PerformClick();
            }
        }

        /// <summary>
        /// Shows the movie library sorted by title: each entry gets its poster and title, a remove
        /// cross at the top right, then the release and director rows, before the anchor moves down
        /// 250.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            clearSearch();
            // Sorting reorders the stored list itself, so the order written to the file on the
            // next save follows it.
            movies.Sort((x, y) => x.Title.CompareTo(y.Title));
            foreach(var item in movies)
            {
                populateMovie(item);
                // The cross is placed before the anchor moves, so it sits level with this entry's
                // top.
                insertCross(item, 1);
                populateMovieAdvanced(item);
                labelLocations = new Point(labelLocations.X, labelLocations.Y + 250);
            }
        }

        /// <summary>
        /// Adds Released and Director rows at Y+56 and Y+79, below the title and year rows, reading
        /// fields that only the id lookup fills. Like populateMovie, it leaves the anchor
        /// unchanged.
        /// </summary>
        private void populateMovieAdvanced(Movie movie)
        {
            Label reTitle = new Label();
            titles.Add(reTitle);
            reTitle.Text = "Released:";
            reTitle.Location = new Point(labelLocations.X - 66, labelLocations.Y + 56);
            reTitle.Font = new Font(reTitle.Font, FontStyle.Bold);
            reTitle.Size = new Size(36, 13);
            reTitle.AutoSize = true;
            this.Controls.Add(reTitle);
            Label release = new Label();
            titles.Add(release);
            release.Text = movie.Released;
            release.Location = new Point(labelLocations.X, labelLocations.Y + 56);
            release.AutoSize = true;
            this.Controls.Add(release);

            Label dirTitle = new Label();
            titles.Add(dirTitle);
            dirTitle.Text = "Director:";
            dirTitle.Location = new Point(labelLocations.X - 66, labelLocations.Y + 79);
            dirTitle.Font = new Font(dirTitle.Font, FontStyle.Bold);
            dirTitle.Size = new Size(36, 13);
            dirTitle.AutoSize = true;
            this.Controls.Add(dirTitle);
            Label director = new Label();
            titles.Add(director);
            director.Text = movie.Director;
            director.Location = new Point(labelLocations.X, labelLocations.Y + 79);
            director.AutoSize = true;
            this.Controls.Add(director);
        }
        /// <summary>
        /// Shows the watching list sorted by title, with each show's row of details. Season and
        /// episode pickers are loaded with the saved progress, followed by a button that moves the
        /// show to completed, and a remove cross.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            clearSearch();
            // Sorting reorders the stored list, so the watching file takes this order the next
            // time it is saved.
            currentlyWatching.Sort((x, y) => x.Title.CompareTo(y.Title));
            foreach (var item in currentlyWatching)
            {
                populateMovie(item);
                populateMovieAdvanced(item);

                Label currSeason = new Label();
                titles.Add(currSeason);
                currSeason.Text = "Season: ";
                currSeason.Location = new Point(labelLocations.X - 66, labelLocations.Y + 115);
                this.Controls.Add(currSeason);
                currSeason.AutoSize = true;
                NumericUpDown seasonSelector = new NumericUpDown();
                selectors.Add(seasonSelector);
                // Pickers sit at X-11, for example X 227, to the right of the captions at X-66.
                seasonSelector.Location = new Point(labelLocations.X - 11, labelLocations.Y + 115);
                seasonSelector.Tag = item.imdbID;
                this.Controls.Add(seasonSelector);
                seasonSelector.Size = new Size(60, 10);
                // The value is set before ValueChanged is subscribed, so showing the stored number
                // doesn't trigger season_Changed and a file rewrite.
                seasonSelector.Value = item.season;
                seasonSelector.ValueChanged += new EventHandler(season_Changed);

                Label currEp = new Label();
                titles.Add(currEp);
                currEp.Text = "Episode: ";
                currEp.Location = new Point(labelLocations.X - 66, labelLocations.Y + 140);
                this.Controls.Add(currEp);
                currEp.AutoSize = true;
                NumericUpDown episodeSelector = new NumericUpDown();
                selectors.Add(episodeSelector);
                episodeSelector.Location = new Point(labelLocations.X - 11, labelLocations.Y + 140);
                this.Controls.Add(episodeSelector);
                episodeSelector.Tag = item.imdbID;
                episodeSelector.Size = new Size(60, 10);
                // Same ordering as the season picker: the stored value is loaded before
                // episode_Changed is attached.
                episodeSelector.Value = item.episode;
                episodeSelector.ValueChanged += new EventHandler(episode_Changed);

                Button currentCompleted = new Button();
                buttons.Add(currentCompleted);
                currentCompleted.Tag = item.imdbID;
                currentCompleted.BackgroundImage = Properties.Resources.addToCompleted;
                currentCompleted.BackgroundImageLayout = ImageLayout.Zoom;
                currentCompleted.FlatStyle = FlatStyle.Flat;
                currentCompleted.FlatAppearance.BorderSize = 0;
                currentCompleted.Size = new Size(100, 58);
                currentCompleted.Location = new Point(labelLocations.X - 66, labelLocations.Y + 160);
                this.Controls.Add(currentCompleted);
                currentCompleted.Click += new EventHandler(this.currentCompleted_Click);

                // Mode 2 makes the cross remove the show from the watching list and redraw this
                // view.
                insertCross(item, 2);
                labelLocations = new Point(labelLocations.X, labelLocations.Y + 250);
            }
        }
        /// <summary>
        /// Shows the completed list sorted by title, with details and a remove cross but no
        /// progress pickers.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            clearSearch();
            completedShows.Sort((x, y) => x.Title.CompareTo(y.Title));
            foreach (var item in completedShows)
            {
                populateMovie(item);
                populateMovieAdvanced(item);
                insertCross(item, 3);
                labelLocations = new Point(labelLocations.X, labelLocations.Y + 250);
            }
        }
        /// <summary>
        /// Adds a 15-pixel remove button 300 pixels right of the value column at the entry's top,
        /// for example at (538, 130) for the first entry, and tags it with the imdbID. Any mode
        /// other than 1 or 2 falls through to the completed handler.
        /// </summary>
        private void insertCross(Movie movie, int mode) //1 movies, 2 watching, 3 completed
        {
            Button cross = new Button();
            buttons.Add(cross);
            cross.Tag = movie.imdbID;
            cross.BackgroundImage = Properties.Resources.cross;
            cross.BackgroundImageLayout = ImageLayout.Zoom;
            cross.FlatStyle = FlatStyle.Flat;
            cross.FlatAppearance.BorderSize = 0;
            cross.Size = new Size(15, 15);
            cross.Location = new Point(labelLocations.X + 300, labelLocations.Y);
            this.Controls.Add(cross);

            if(mode == 1)
            {
                cross.Click += new EventHandler(this.cross_ClickMovies);
            }
            else if(mode == 2)
            {
                cross.Click += new EventHandler(this.cross_ClickWatching);
            }
            else
            {
                cross.Click += new EventHandler(this.cross_ClickCompleted);
            }
        }

        /// <summary>
        /// Removes the library entry whose imdbID matches the button Tag, rewrites
        /// MovieDatabase.txt and redraws the library view.
        /// </summary>
        private void cross_ClickMovies(object sender, EventArgs e)
        {
            Button object_sender = (Button)sender;
            // Starts as a fresh Movie that isn't in the list, so when nothing matches, Remove
            // finds nothing and the list is saved unchanged; with duplicate ids, the last match is
            // removed.
            Movie removedMovie = new Movie();
            foreach(var movie in movies)
            {
                if (object_sender.Tag.Equals(movie.imdbID))
                {
                    removedMovie = movie;
                }
            }
            movies.Remove(removedMovie);

            String jsonMovies = JsonConvert.SerializeObject(movies);
            File.WriteAllText("MovieDatabase.txt", jsonMovies);
            //Prevents having to manually refresh it
            button1.PerformClick();
        }
        /// <summary>
        /// Same removal against the watching list and WatchingDatabase.txt, then redraws the
        /// watching view through button2.
        /// </summary>
        private void cross_ClickWatching(object sender, EventArgs e)
        {
            Button object_sender = (Button)sender;
            Show removedMovie = new Show();
            foreach (var movie in currentlyWatching)
            {
                if (object_sender.Tag.Equals(movie.imdbID))
                {
                    removedMovie = movie;
                }
            }
            currentlyWatching.Remove(removedMovie);

            String jsonMovies = JsonConvert.SerializeObject(currentlyWatching);
            File.WriteAllText("WatchingDatabase.txt", jsonMovies);
            //Prevents having to manually refresh it
            button2.PerformClick();
        }
        /// <summary>
        /// Same removal against the completed list and CompletedDatabase.txt, then redraws the
        /// completed view through button3.
        /// </summary>
        private void cross_ClickCompleted(object sender, EventArgs e)
        {
            Button object_sender = (Button)sender;
            Show removedMovie = new Show();
            foreach (var movie in completedShows)
            {
                if (object_sender.Tag.Equals(movie.imdbID))
                {
                    removedMovie = movie;
                }
            }
            completedShows.Remove(removedMovie);

            String jsonMovies = JsonConvert.SerializeObject(completedShows);
            File.WriteAllText("CompletedDatabase.txt", jsonMovies);
            //Prevents having to manually refresh it
            button3.PerformClick();
        }
        
        /// <summary>
        /// Copies the picker's new value into the watching entry whose imdbID matches its Tag, then
        /// rewrites the whole watching file; with duplicate ids, the last match wins.
        /// </summary>
        private void season_Changed(object sender, EventArgs e)
        {
            NumericUpDown object_sender = (NumericUpDown)sender;
            // If no entry matches, the value lands on this throwaway Show and the file is
            // rewritten unchanged.
            Show currentShow = new Show();
            foreach(var item in currentlyWatching)
            {
                if (object_sender.Tag.Equals(item.imdbID))
                {
                    currentShow = item;
                }
            }
            currentShow.season = object_sender.Value;

            String jsonMovies = JsonConvert.SerializeObject(currentlyWatching);
            File.WriteAllText("WatchingDatabase.txt", jsonMovies);
        }
        /// <summary>
        /// Same steps as season_Changed, but for the episode number.
        /// </summary>
        private void episode_Changed(object sender, EventArgs e)
        {
            NumericUpDown object_sender = (NumericUpDown)sender;
            Show currentShow = new Show();
            foreach (var item in currentlyWatching)
            {
                if (object_sender.Tag.Equals(item.imdbID))
                {
                    currentShow = item;
                }
            }
            currentShow.episode = object_sender.Value;

            String jsonMovies = JsonConvert.SerializeObject(currentlyWatching);
            File.WriteAllText("WatchingDatabase.txt", jsonMovies);
        }
        /// <summary>
        /// Moves the tagged show from the watching list to the completed list, saves both files,
        /// and redraws the watching view so the moved show disappears from it.
        /// </summary>
        private void currentCompleted_Click(object sender, EventArgs e)
        {
            Button object_sender = (Button)sender;
            Show currentShow = new Show();
            foreach (var item in currentlyWatching)
            {
                if (object_sender.Tag.Equals(item.imdbID))
                {
                    currentShow = item;
                }
            }
            // Remove and Add move the same object, so its season and episode values carry over
            // into the completed list.
            currentlyWatching.Remove(currentShow);
            completedShows.Add(currentShow);

            // Each file is rewritten with its whole list, first the watching list and then the
            // completed list.
            String jsonMovies = JsonConvert.SerializeObject(currentlyWatching);
            File.WriteAllText("WatchingDatabase.txt", jsonMovies);

            String jsonCompleted = JsonConvert.SerializeObject(completedShows);
            File.WriteAllText("CompletedDatabase.txt", jsonCompleted);

            //Prevents having to manually refresh it
            button2.PerformClick();
        }

        /// <summary>
        /// Disposes the designer container when managed resources are being released, then lets the
        /// base Form release the window and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the fixed controls: the search box with the Enter handler, three filter radio
        /// buttons with Both checked, the intro text, the three library buttons and the search
        /// button. It then sizes the scrolling window to 627 by 819 and loads its icon from the
        /// form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.searchBox = new TextBox();
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.radioButton3 = new RadioButton();
            this.IntroText = new Label();
            this.button3 = new Button();
            this.button2 = new Button();
            this.button1 = new Button();
            this.searchButton = new Button();
            this.SuspendLayout();
            // 
            // searchBox
            // 
            this.searchBox.Location = new Point(17, 12);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new Size(459, 20);
            this.searchBox.TabIndex = 0;
            this.searchBox.KeyPress += new KeyPressEventHandler(this.CheckEnterKeyPress);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new Point(26, 38);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(47, 17);
            this.radioButton1.TabIndex = 2;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Both";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(91, 38);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(59, 17);
            this.radioButton2.TabIndex = 3;
            this.radioButton2.Text = "Movies";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new Point(169, 38);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new Size(57, 17);
            this.radioButton3.TabIndex = 4;
            this.radioButton3.Text = "Shows";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new EventHandler(this.radioButton3_CheckedChanged);
            // 
            // IntroText
            // 
            this.IntroText.AutoSize = true;
            this.IntroText.Location = new Point(59, 244);
            this.IntroText.Name = "IntroText";
            this.IntroText.Size = new Size(437, 13);
            this.IntroText.TabIndex = 8;
            this.IntroText.Text = "Click a button to view your various libraries or use the search to add items to your database!";
            // 
            // button3
            // 
            this.button3.BackColor = SystemColors.Control;
            this.button3.BackgroundImage = Properties.Resources.completed;
            this.button3.BackgroundImageLayout = ImageLayout.Zoom;
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.FlatStyle = FlatStyle.Flat;
            this.button3.Location = new Point(379, 61);
            this.button3.Name = "button3";
            this.button3.Size = new Size(197, 58);
            this.button3.TabIndex = 7;
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.BackColor = SystemColors.Control;
            this.button2.BackgroundImage = Properties.Resources.watching;
            this.button2.BackgroundImageLayout = ImageLayout.Zoom;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatStyle = FlatStyle.Flat;
            this.button2.Location = new Point(178, 61);
            this.button2.Name = "button2";
            this.button2.Size = new Size(188, 58);
            this.button2.TabIndex = 6;
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.BackColor = SystemColors.Control;
            this.button1.BackgroundImage = Properties.Resources.movies;
            this.button1.BackgroundImageLayout = ImageLayout.Zoom;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Location = new Point(12, 61);
            this.button1.Name = "button1";
            this.button1.Size = new Size(150, 58);
            this.button1.TabIndex = 5;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // searchButton
            // 
            this.searchButton.BackColor = SystemColors.Control;
            this.searchButton.BackgroundImage = Properties.Resources.search_button;
            this.searchButton.BackgroundImageLayout = ImageLayout.Zoom;
            this.searchButton.Location = new Point(488, 7);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new Size(88, 34);
            this.searchButton.TabIndex = 1;
            this.searchButton.TextImageRelation = TextImageRelation.ImageAboveText;
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new EventHandler(this.searchButton_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(627, 819);
            this.Controls.Add(this.IntroText);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.radioButton3);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.searchBox);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "Show Tracker";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
