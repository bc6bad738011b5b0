/*
 * Collects the game settings: the chosen player count, the player names and the quiz flag are
 * copied into the shared Game before Start is called.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ValvaTor.FormulaCRacing
{
    public partial class StartWindow : Window
    {
        public StartWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// NoOfPlayer and the names must be in place before Start, which reads them; a name left
        /// empty later becomes "Player n". The selected item's Content must convert to a number.
        /// </summary>
        protected void OnStart(object sender, RoutedEventArgs args)
        {
            ComboBoxItem item = noOfPlayer.SelectedItem as ComboBoxItem;
            int value = Convert.ToInt16(item.Content);
            Game.GetInstance().NoOfPlayer = value;
            string[] playerNames = { player1Name.Text, player2Name.Text, player3Name.Text, player4Name.Text };
           
            for(int i=0;i<value;i++)
            {
                Game.GetInstance().Players[i].Name = playerNames[i];
            }
            Game.GetInstance().HasQuiz = hasQuizCheckBox.IsChecked.Value;
            Game.GetInstance().Start();
            Close();
        }

        protected void OnExit(object sender, RoutedEventArgs args)
        {
            Application.Current.Shutdown();
        }

        protected void OnCancel(object sender, RoutedEventArgs args)
        {
            Close();
        }

        /// <summary>
        /// SelectionChanged may fire while InitializeComponent is still building the window, before
        /// the name boxes exist, hence the IsInitialized check. Index 0 leaves the third and fourth
        /// boxes disabled, 1 enables the third, and 2 enables both.
        /// </summary>
        protected void OnSelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            if (IsInitialized == true)
            {
                ComboBox comboBox = sender as ComboBox;
                int index = comboBox.SelectedIndex;
                if(index == 0)
                {
                    player3Name.IsEnabled=false;
                    player4Name.IsEnabled = false;
                }
                else if(index == 1)
                {
                    player3Name.IsEnabled = true;
                    player4Name.IsEnabled = false;
                }
                else if (index == 2)
                {
                    player3Name.IsEnabled = true;
                    player4Name.IsEnabled = true;
                }

            }
        }
    }
}
