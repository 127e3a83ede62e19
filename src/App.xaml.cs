/*
 * Validates the first command-line argument as an existing folder, loads it as the current tour
 * and shows the main window; otherwise it reports the missing folder and exits.
 */
namespace VirtualTourViewer
{
    using System.IO;
    using System.Windows;
    using TourObjects;

    /// <summary>
    /// Loads the tour folder named on the command line, then opens MainWindow.
    /// </summary>
    public partial class App : Application
    {
        public static App Instance
        {
            get { return (App)Current; }
        }

        public static string FindResourceString(string key)
        {
            return (string)Current.FindResource(key);
        }

        public static void PromptSaveTour()
        {
            new DialogWindow(FindResourceString("StringSaveTour")) { Owner = Current.MainWindow }.ShowDialog();
        }

        private void OnStartup(object sender, StartupEventArgs e)
        {
            // Shutdown with code 1 and the early return leave Tour.Current unset and open no
            // window, since MainWindow's constructor reads the tour.
            if (e.Args.Length == 0 || !Directory.Exists(e.Args[0]))
            {
                MessageBox.Show(FindResourceString("StringNoTourFolder"));
                Shutdown(1);
                return;
            }
            Tour.Load(e.Args[0]);
            new MainWindow().Show();
        }
    }
}
