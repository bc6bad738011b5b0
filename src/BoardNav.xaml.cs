/*
 * Drives the dice panel. A click plays a short storyboard that flips one dice image through random
 * faces. OnCompleted then rolls the game's two dice, shows their real faces and runs the turn.
 * OnPlayerReady turns the roll button back on, and OnGoto sets the six-sided die from a typed
 * number before running a turn.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace ValvaTor.FormulaCRacing
{
    public partial class BoardNav : UserControl
    {
        public BoardNav()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only 1 to 6 map to an image path; any other number leaves the path null, and the Uri
        /// constructor then throws.
        /// </summary>
        BitmapImage GetDicefaceImage(int number)
        {
            string file = null;
            if (number == 1)
            {
                file = "Images/dice1.png";
            }
            else if (number == 2)
            {
                file = "Images/dice2.png";
            }
            else if (number == 3)
            {
                file = "Images/dice3.png";
            }
            else if (number == 4)
            {
                file = "Images/dice4.png";
            }
            else if (number == 5)
            {
                file = "Images/dice5.png";
            }
            else if (number == 6)
            {
                file = "Images/dice6.png";
            }
            return new BitmapImage(new Uri(file, UriKind.Relative));
        }

        private void OnClick(object sender, RoutedEventArgs e)
        {
            imagedice1.Source = new BitmapImage(new Uri("dice2.png", UriKind.Relative));
           
            double duration = 100;
            Random random = new Random();
            
            // Next(6) returns 0 to 5, and the increment shifts each face to 1 to 6. These faces
            // are only shown; the real values come from Game.RollDice.
            int[] diceNumbers = new int[6];
            for(int i=0;i<6;i++)
            {
                 diceNumbers[i] = random.Next(6);
                
                 diceNumbers[i]++;

            }
            ObjectAnimationUsingKeyFrames oakf = new ObjectAnimationUsingKeyFrames();
          
            // time is raised before each use, so the six frames fall at 200, 300, … 700 ms.
            double time = 100;
            foreach (int number in diceNumbers)
            {
                time += duration;
                KeyTime keyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(time));
                DiscreteObjectKeyFrame dokf = new DiscreteObjectKeyFrame(GetDicefaceImage(number), keyTime);
                oakf.KeyFrames.Add(dokf);
            }
            
            oakf.Duration = new Duration(TimeSpan.FromMilliseconds(duration * 6));
            oakf.FillBehavior = FillBehavior.Stop;

            Storyboard s = new Storyboard();
            
            // No target object is set, so BeginStoryboard applies the animation to the element it
            // is called on, imagedice2.
            Storyboard.SetTargetProperty(oakf, new PropertyPath(Image.SourceProperty));
            s.Children.Add(oakf);
            
            imagedice2.BeginStoryboard(s);
            imagedice1.Source = GetDicefaceImage(5);

            

        }

        /// <summary>
        /// RollDice must run before SetFinalDiceFace so the images show the new values; NextTurn
        /// then moves the player or asks the quiz question with those same values.
        /// </summary>
        private void OnCompleted(object sender, EventArgs e)
        {
            
            Game.GetInstance().RollDice();
            SetFinalDiceFace();

            Game.GetInstance().NextTurn();
        }

        private void SetFinalDiceFace()
        {
            BitmapImage image1 = GetDicefaceImage(Game.GetInstance().Dice.Number);
            // FuncGroupDice has MaxNumber 3, so the second image only ever shows faces 1 to 3.
            BitmapImage image2 = GetDicefaceImage(Game.GetInstance().FuncGroupDice.Number);
            imagedice1.Source = image1;
            imagedice2.Source = image2;

        }
        /// <summary>
        /// A running or held animation on IsEnabled outranks a local value, so it is cleared first;
        /// without this the assignment would not show.
        /// </summary>
        public void OnPlayerReady()
        {
            
            rollButton.BeginAnimation(Button.IsEnabledProperty, null);
            rollButton.IsEnabled = true;
        }

        /// <summary>
        /// Text that is not a whole number in the Int16 range is ignored. Without a quiz, the move
        /// is the typed value plus the current FuncGroupDice.Number, so 5 with 2 moves 7 cells.
        /// </summary>
        private void OnGoto(object sender, RoutedEventArgs e)
        {
            short number;
            if (Int16.TryParse(gotoTextBox.Text, out number))
            {
                Game.GetInstance().Dice.Number = number;
                Game.GetInstance().NextTurn();
            }
        }
    }
}
