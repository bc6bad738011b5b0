/*
 * Lays out the board's lane rectangles and shows each player's current cell by filling one
 * rectangle in that player's lane. The constructor positions the rectangles and subscribes to the
 * game's players, whose Changed events then drive the repainting. The menu handler opens the start
 * window modally.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace ValvaTor.FormulaCRacing
{
    public partial class BoardImageControl : UserControl
    {
        private const int CellSize = 40;

        private const int LaneSize = 20;

        public BoardImageControl()
        {
            InitializeComponent();
            //Injecting event handler dynamically
            Game.GetInstance().PlayerReadyEvent += new Game.PlayerReady(boardnav.OnPlayerReady);

            for (int cell = 1; cell <= GameConst.NoOfCell; cell++)
            {
                for (int lane = 1; lane <= GameConst.MaxNoOfPlayer; lane++)
                {
                    Rectangle rectangle = (Rectangle)FindName("L" + lane + "P" + cell);
                    // Ten cells per row, each split into a 2x2 block of lanes; e.g. cell 13, lane
                    // 4 gives left 2*40+1*20=100, top 1*40+1*20=60.
                    rectangle.Margin = new Thickness((cell - 1) % 10 * CellSize + (lane - 1) % 2 * LaneSize,
                        (cell - 1) / 10 * CellSize + (lane - 1) / 2 * LaneSize, 0, 0);
                }
            }
            foreach (Player player in Game.GetInstance().Players)
            {
                // Only players in the list at construction time are subscribed.
                player.Changed += new EventHandler(OnPlayerChanged);
            }
        }

        private void OnPlayerChanged(object sender, EventArgs e)
        {
            Player player = (Player)sender;
            // Lane numbers follow the player's order in Players.
            int lane = Game.GetInstance().Players.IndexOf(player) + 1;
            for (int cell = 1; cell <= GameConst.NoOfCell; cell++)
            {
                Rectangle rectangle = (Rectangle)FindName("L" + lane + "P" + cell);
                // Position is zero-based while cell numbers start at 1.
                if (player.Position == cell - 1)
                {
                    rectangle.Fill = player.Color;
                }
                else
                {
                    rectangle.Fill = null;
                }
            }
        }

        private void OnMenuClick(object sender, RoutedEventArgs e)
        {
            StartWindow startWindow = new StartWindow();
            startWindow.ShowDialog();
        }
    }
}
