using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ValvaTor.FormulaCRacing
{
    public partial class BoardImageControl : UserControl
    {
        public BoardImageControl()
        {
            InitializeComponent();
            //Injecting event handler dynamically
            Game.GetInstance().PlayerReadyEvent += new Game.PlayerReady(boardnav.OnPlayerReady);
        }

        private void OnMenuClick(object sender, RoutedEventArgs e)
        {
            StartWindow startWindow = new StartWindow();
            startWindow.ShowDialog();
        }
    }
}
