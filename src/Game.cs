/*
 * Runs the race as one shared game. Construction builds the board, a six-sided die, a three-sided
 * die and the player list, and subscribes OnPlayerReady to PlayerReadyEvent. A turn is RollDice
 * and then NextTurn, which either opens a chemistry question or moves the current player by the
 * dice sum. The move is animated, and when it completes, the landing cell's event may set a
 * status, start another move or end the game. The turn then finishes by raising PlayerReadyEvent,
 * which passes play on and deals with players who miss turns or are stuck.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.ComponentModel;
namespace ValvaTor.FormulaCRacing
{
    public class Game: INotifyPropertyChanged
    {
        /// <summary>
        /// Raised once a player's turn, including any follow-on moves, has fully resolved.
        /// </summary>
        public delegate void PlayerReady();
        public delegate void GameMessage(string message);
        
        private static Game instance;
        private Board board;
        /// <summary>
        /// Always holds every player created by InitPlayers; only the first noOfPlayer of them take
        /// part.
        /// </summary>
        private ObservableCollection<Player> players;

        private Player currentPlayer;
        private int noOfPlayer;
        
        private Dice dice;
        /// <summary>
        /// Three-sided die: in quiz mode it picks the functional group, and it is always added to
        /// the six-sided die for movement.
        /// </summary>
        private Dice funcGroupDice;
        private Assignment assignment;

        private QuestionWindow questionWindow;

        /// <summary>
        /// When true, NextTurn asks a question before the player may move.
        /// </summary>
        private bool hasQuiz;
        
        
        public Board Board
        {
            get { return board; }
            set { board = value; }
        }

        public ObservableCollection<Player> Players
        {
            get { return players; }
            set { players = value; }
        }

        public Player CurrentPlayer
        {
            get { return currentPlayer; }
            set { currentPlayer = value; OnPropertyChanged("CurrentPlayer");}
        }
        
        public int NoOfPlayer
        {
            get { return noOfPlayer; }
            set { noOfPlayer = value; }
        }

        public Dice Dice
        {
            get { return dice; }
            set { dice = value; }
        }

        public Dice FuncGroupDice
        {
            get { return funcGroupDice; }
            set { funcGroupDice = value; }
        }
        
        public bool HasQuiz
        {
            get { return hasQuiz; }
            set { hasQuiz = value; }
        }

        public event PlayerReady PlayerReadyEvent;
        /// <summary>
        /// Invoked without a null check in RollDice, CheckCellGameEvent, OnEnter and OnCancel, so a
        /// handler must be attached before play starts.
        /// </summary>
        public event GameMessage GameMessageEvent;

        protected Game()
        {
            InitGame();
        }

        public static Game GetInstance()
        {
            if(instance == null)
            {
                instance = new Game(); 
            }
            return instance;
        }
        /// <summary>
        /// NoOfPlayer and the player names must be set beforehand, since InitPlayerDetails reads
        /// them; the method is also used to restart after a win.
        /// </summary>
        public void Start()
        {
            InitPlayerDetails();
            CurrentPlayer = players[0];
        }

        public void RollDice()
        {
            dice.Roll();
            funcGroupDice.Roll();
            // For rolls of 4 and 2, the message ends "= 6".
            GameMessageEvent(currentPlayer.Name + " rolled " + dice.Number + " and " + funcGroupDice.Number + " = " + Convert.ToString(dice.Number + funcGroupDice.Number));
        }

        /// <summary>
        /// Uses the dice values already rolled. In quiz mode the three-sided die picks the group
        /// and the six-sided die gives the carbon count; otherwise rolls of 4 and 2 move the player
        /// 6 cells.
        /// </summary>
        public void NextTurn()
        {
            if (hasQuiz == true)
            {
                assignment = CreateChemistryAssignment(funcGroupDice.Number);
                ShowQuestionWindow();
            }
            else
            {
                MovePlayer(dice.Number + funcGroupDice.Number);
            }
        }

        private void InitGame()
        {
            board = Board.GetInstance();
            // NoOfCell must be set before InitBoard, because InitCells builds that many cells.
            board.NoOfCell = GameConst.NoOfCell;
            board.InitBoard();

            dice = new Dice();
            dice.MaxNumber = 6;
            funcGroupDice = new Dice();
            funcGroupDice.MaxNumber = 3;
            InitPlayers();
            // This subscription makes every PlayerReadyEvent pass play to the next player.
            PlayerReadyEvent += new PlayerReady(OnPlayerReady);
           
        }

        

        /// <summary>
        /// Recurses until the current player is Normal. Miss1Turn is cleared and play passes on.
        /// Miss2Turn drops to Miss1Turn, so that player is passed over again next round. A stuck
        /// player rolls the six-sided die here: a 6 makes them Normal, but either way play moves
        /// on, so a freed player moves on their following turn.
        /// </summary>
        private void CheckCurrentPlayerStatus()
        {
            if (currentPlayer.Status == PlayerStatus.Miss1Turn)
            {
                MessageBox.Show(currentPlayer.Name + " miss turn. Next player's turn.", currentPlayer.Name);
                CurrentPlayer.Status = PlayerStatus.Normal;
                CurrentPlayer = GetNextPlayer();
                CheckCurrentPlayerStatus();
            }
            else if (currentPlayer.Status == PlayerStatus.Miss2Turn)
            {
                MessageBox.Show(currentPlayer.Name + " miss turn. Next player's turn.", currentPlayer.Name);
                CurrentPlayer.Status = PlayerStatus.Miss1Turn;
                CurrentPlayer = GetNextPlayer();
                CheckCurrentPlayerStatus();
            }
            else if (currentPlayer.Status == PlayerStatus.Stucked)
            {
                MessageBox.Show(currentPlayer.Name + " must roll to 6 to move");
                if (dice.Roll() == 6)
                {
                    MessageBox.Show("Congrat, you rolled 6");
                    CurrentPlayer.Status = PlayerStatus.Normal;
                }
                else
                {
                    MessageBox.Show("You rolled " + dice.Number + ". Failed.");
                }

                CurrentPlayer = GetNextPlayer();
                CheckCurrentPlayerStatus();

            }
        }

        /// <summary>
        /// Sets the field as well as returning it. funcGroup 1, 2 and 3 pick alkane, alkene and
        /// alcohol, and the six-sided die gives the carbon count. Answers[0] holds the expected RMM
        /// as text. Parameters holds the carbon count, group name and formula in that order, which
        /// ShowQuestionWindow reads back. For any other funcGroup, no branch runs.
        /// </summary>
        private Assignment CreateChemistryAssignment(int funcGroup)
        {
            assignment = new Assignment();
            
            assignment.Question = "Insert Molecular Formula and RMM";

            if (funcGroup == 1)
            {
                assignment.Answers[0] = Chemistry.GetAlkaneRMM(dice.Number).ToString();
                assignment.Parameters[0] = dice.Number;
                assignment.Parameters[1] = "Alkane";
                assignment.Parameters[2] = Chemistry.AlkaneFormula;
            }
            else if (funcGroup == 2)
            {
                assignment.Answers[0] = Chemistry.GetAlkeneRMM(dice.Number).ToString();
                assignment.Parameters[0] = dice.Number;
                assignment.Parameters[1] = "Alkene";
                assignment.Parameters[2] = Chemistry.AlkeneFormula;
                
            }
            else if (funcGroup == 3)
            {
                assignment.Answers[0] = Chemistry.GetAlcoholRMM(dice.Number).ToString();
                assignment.Parameters[0] = dice.Number;
                assignment.Parameters[1] = "Alcohol";
                assignment.Parameters[2] = Chemistry.AlcoholFormula;
            }
            return assignment;

        }
        
        /// <summary>
        /// The window opens 150 and 200 pixels right of and below the main window's corner. It is
        /// not closed here; ResetQuestionWindow closes it from OnPlayerReady.
        /// </summary>
        private void ShowQuestionWindow()
        {
            questionWindow = new QuestionWindow();
            questionWindow.Left = Application.Current.MainWindow.Left + 150;
            questionWindow.Top = Application.Current.MainWindow.Top + 200;
            questionWindow.Question = assignment.Question;
            questionWindow.NoOfCarbon = Convert.ToInt16(assignment.Parameters[0]);
            questionWindow.FuncGroup = assignment.Parameters[1].ToString();
            questionWindow.Formula = assignment.Parameters[2].ToString();
            questionWindow.RMM = Convert.ToInt16(assignment.Answers[0]);
            questionWindow.Enter += new QuestionWindow.EnterHandler(OnEnter);
            questionWindow.Cancel += new QuestionWindow.CancelHandler(OnCancel);
            questionWindow.ShowDialog();
        }
        /// <summary>
        /// When IsNextPositionWon holds, the target is the last cell, NoOfCell − 1. With 100 cells,
        /// a player on 95 whose dice sum is 7 stops on 99 rather than 102.
        /// </summary>
        private void MovePlayer(int value)
        {
            int position = 0;
            if (IsNextPositionWon() == false)
            {
                position = currentPlayer.Position + value;
            }
            else
            {
                position = board.NoOfCell - 1;
            }

            Int32Animation animation = new Int32Animation(currentPlayer.Position,
            position,
            new System.Windows.Duration(TimeSpan.FromMilliseconds(500)),
            FillBehavior.HoldEnd);
            // HoldEnd keeps Position at the final value after the animation, and
            // SnapshotAndReplace takes over from any running position animation; the cell event is
            // checked only once the animation completes.
            animation.Completed += new EventHandler(OnAnimationCompleted);
            currentPlayer.BeginAnimation(Player.PositionProperty, animation, HandoffBehavior.SnapshotAndReplace);
        }

        private void OnAnimationCompleted(object sender, EventArgs e)
        {
            CheckCellGameEvent();
        }
        /// <summary>
        /// Position must be a valid cell index here; MovePlayer's clamp keeps it below NoOfCell.
        /// </summary>
        private void CheckCellGameEvent()
        {
            GameEvent gameEvent = board.Cells[currentPlayer.Position].GameEvent;
            Cell cell = board.Cells[currentPlayer.Position];
            if (gameEvent != null)
            {
                if (gameEvent.Type == GameEventType.MissTurn)
                {
                    // MissTurn parameters other than 1 or 2 leave the status unchanged, though the
                    // message and PlayerReadyEvent still follow.
                    if (Convert.ToInt16(gameEvent.Parameter) == 1)
                    {

                        currentPlayer.Status = PlayerStatus.Miss1Turn;
                    }
                    else if (Convert.ToInt16(gameEvent.Parameter) == 2)
                    {
                        currentPlayer.Status = PlayerStatus.Miss2Turn;
                    }
                    GameMessageEvent(currentPlayer.Name + " " + cell.Description);
                    PlayerReadyEvent();
                }
                else if (gameEvent.Type == GameEventType.MoveTo)
                {
                    GameMessageEvent(currentPlayer.Name + " " + cell.Description);
                    // The parameter is an absolute cell, so the difference is passed on: from 47
                    // with target 63, the move is 16. This starts another animation and another
                    // check, and PlayerReadyEvent waits for that chain to end.
                    MovePlayer(Convert.ToInt16(gameEvent.Parameter) - currentPlayer.Position);
                }
                else if (gameEvent.Type == GameEventType.Stuck)
                {
                    currentPlayer.Status = PlayerStatus.Stucked;
                    GameMessageEvent(currentPlayer.Name + " " + cell.Description);
                    PlayerReadyEvent();
                }
                else if (gameEvent.Type == GameEventType.Win)
                {

                    if (MessageBox.Show(currentPlayer.Name + " won! Restart?", currentPlayer.Name, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        // PlayerReadyEvent passes play on first; Start then resets every position
                        // and makes players[0] current again.
                        PlayerReadyEvent();
                        Start();
                    }
                    else
                    {
                        Application.Current.Shutdown();
                    }

                }
            }
            else
            {
                PlayerReadyEvent();
            }
        }

        /// <summary>
        /// Projects the landing cell from the current dice sum; landing exactly on the last cell
        /// also counts.
        /// </summary>
        private bool IsNextPositionWon()
        {
            int nextPosition = currentPlayer.Position + dice.Number + funcGroupDice.Number;
            int lastCell = board.NoOfCell - 1;
            if (nextPosition >= lastCell)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Wraps after index noOfPlayer − 1. With three players, index 2 is followed by players[0],
        /// and the fourth entry is never chosen.
        /// </summary>
        private Player GetNextPlayer()
        {
            int index = players.IndexOf(currentPlayer);
            if (index == noOfPlayer - 1)
            {
                return players[0];
            }
            else
            {
                return players[index + 1];
            }
        }

        private void InitPlayerDetails()
        {
            // Held animations from a previous game would mask a local Position value, so they are
            // cleared first. Every player is parked at −1, and only active players are brought to
            // 0 below.
            foreach (Player p in players)
            {
                p.BeginAnimation(Player.PositionProperty, null);
                p.Position = -1;
            }
            for (int i = 0; i < noOfPlayer; i++)
            {
                Player p = players[i];
            
                // An empty name gets a numbered default, so index 1 becomes "Player 2".
                if (p.Name == String.Empty)
                {
                    p.Name = "Player " + (i + 1).ToString();
                }
                p.Position = 0;
                p.Status = PlayerStatus.Normal;

            }
            
            // Indexes 0 to 3 directly, so Players must hold at least four entries.
            players[0].Color = System.Windows.Media.Brushes.Blue;
            players[1].Color = System.Windows.Media.Brushes.Purple;
            players[2].Color = System.Windows.Media.Brushes.Orange;
            players[3].Color = System.Windows.Media.Brushes.Yellow;
    
        }

        private void InitPlayers()
        {
            Players = new ObservableCollection<Player>();
            for (int i = 0; i < GameConst.MaxNoOfPlayer; i++)
            {
                Player p = new Player();
                Players.Add(p);
            }
            
        }

        /// <summary>
        /// In quiz mode this expects the window opened by ShowQuestionWindow to still be open, and
        /// closes it before play moves on.
        /// </summary>
        private void OnPlayerReady()
        {
            if (hasQuiz == true)
            {
                ResetQuestionWindow();
            }
            CurrentPlayer = GetNextPlayer();
            CheckCurrentPlayerStatus();
        }

        private void OnEnter(string rmm)
        {
            // A correct answer moves the player by the full dice sum; otherwise the player stays
            // and play passes on.
            if (assignment.CheckAnswers(new string[] { rmm }))
            {
                GameMessageEvent(currentPlayer.Name + "'s answer is correct. Move forward " + dice.Number + ".");
                MovePlayer(dice.Number + funcGroupDice.Number);
            }
            else
            {
                GameMessageEvent(currentPlayer.Name + "'s answer is wrong. Stay.");
                PlayerReadyEvent();
            }

        }

        private void ResetQuestionWindow()
        {
            // Delegates compare by target and method, so these new instances remove the handlers
            // added in ShowQuestionWindow.
            questionWindow.Enter -= new QuestionWindow.EnterHandler(OnEnter);
            questionWindow.Cancel -=  new QuestionWindow.CancelHandler(OnCancel);
            questionWindow.Close();
            questionWindow = null;
        }
        
        /// <summary>
        /// Cancelling is treated the same as a wrong answer.
        /// </summary>
        private void OnCancel()
        {
            GameMessageEvent(currentPlayer.Name + "'s answer is wrong. Stay.");
            PlayerReadyEvent();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
