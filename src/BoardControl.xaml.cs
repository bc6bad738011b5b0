/*
 * Hosts the board view, and on a click has the shared Game run a turn with the dice values it
 * already holds.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ValvaTor.FormulaCRacing
{
    public partial class BoardControl : UserControl
    {
        public BoardControl()
        {
            InitializeComponent();
            
        }

        protected void OnClick(object sender, RoutedEventArgs args)
        {
           Game.GetInstance().NextTurn();
        }
    }
}
