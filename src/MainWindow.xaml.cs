/*
 * Binds the main window to the single Game instance and shows each game message in a text block.
 */
using System;
using System.Windows;

namespace ValvaTor.FormulaCRacing
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            DataContext = Game.GetInstance();
            Game.GetInstance().GameMessageEvent += new Game.GameMessage(OnGameMessage);
        }

        private void OnGameMessage(string message)
        {
            messageTextBlock.Text = message;
        }

        /// <summary>
        /// Opens the start window modally, so the main window stays inactive until it closes.
        /// </summary>
        private void OnContentRendered(object sender, EventArgs e)
        {
            StartWindow startWindow = new StartWindow();
            startWindow.ShowDialog();
        }
    }
}
