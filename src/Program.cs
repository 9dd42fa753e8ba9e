/*
 * Entry point: it creates the main window presenter and runs its View as the main form, so closing
 * that window ends the application.
 */
using System;
using System.Windows.Forms;
using DalleVia.Presenter;

namespace DalleVia
{
    static class Program
    {
        /// <summary>
        /// Główny punkt wejścia aplikacji.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainWindowPresenter presenter = new MainWindowPresenter();
            Application.Run(presenter.View);
        }
    }
}
