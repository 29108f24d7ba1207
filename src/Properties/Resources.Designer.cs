namespace Show_Tracker.Properties
{
    //Strongly typed access to the images of Properties/Resources.resx
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("Show_Tracker.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap noposter
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("noposter"); }
        }

        internal static System.Drawing.Bitmap addToLibrary
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("addToLibrary"); }
        }

        internal static System.Drawing.Bitmap addToCurrWatch
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("addToCurrWatch"); }
        }

        internal static System.Drawing.Bitmap addToCompleted
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("addToCompleted"); }
        }

        internal static System.Drawing.Bitmap cross
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("cross"); }
        }

        internal static System.Drawing.Bitmap completed
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("completed"); }
        }

        internal static System.Drawing.Bitmap watching
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("watching"); }
        }

        internal static System.Drawing.Bitmap movies
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("movies"); }
        }

        internal static System.Drawing.Bitmap search_button
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("search_button"); }
        }
    }
}
