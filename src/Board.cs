/*
 * Builds the race track as one shared, lazily created board: a collection of cells numbered from
 * zero, some of which carry a game event and a description. InitBoard first creates NoOfCell empty
 * cells and then attaches events to fixed indexes up to 99. NoOfCell must therefore be set first
 * and be at least 100, or the index lookups throw ArgumentOutOfRangeException. Game reads a cell's
 * event when a player's move ends and acts on its type and parameter.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Collections.ObjectModel;

namespace ValvaTor.FormulaCRacing
{
    public class Board: INotifyPropertyChanged
    {
        

        /// <summary>
        /// The one shared board handed out by GetInstance; the protected constructor keeps other
        /// code from creating more.
        /// </summary>
        private static Board instance;


        private int noOfCell = 0;
        private ObservableCollection<Cell> cells;

        public int NoOfCell
        {
            get { return noOfCell; }
            set { noOfCell = value; }
        }

        public ObservableCollection<Cell> Cells
        {
            get { return cells; }
            set { cells = value; }
        }

        protected Board()
        {
            
        }
        
        public static Board GetInstance()
        {
            if(instance == null)
            {
                instance = new Board();
            }
            return instance;
        }

        /// <summary>
        /// Order matters: InitCellDetails indexes into the collection that InitCells has just
        /// built. Calling InitBoard again replaces Cells with a new collection and drops every
        /// earlier event.
        /// </summary>
        public void InitBoard()
        {
            InitCells();
            InitCellDetails();
        }

        private void InitCells()
        {
            Cells = new ObservableCollection<Cell>();
            // A cell's Number equals its index in Cells, so Number 0 is the starting cell.
            for (int i = 0; i < noOfCell; i++)
            {
                Cell newCell = new Cell();
                
                newCell.Number = i;
                Cells.Add(newCell);
            }
        }


        /// <summary>
        /// What parameter means depends on type: a destination cell index for MoveTo, a count of
        /// turns for MissTurn, the die value needed for Stuck, and null for Win.
        /// </summary>
        private GameEvent CreateGameEvent(GameEventType type, object parameter)
        {
            GameEvent gameEvent = new GameEvent();
            gameEvent.Type = type;
            gameEvent.Parameter = parameter;
            return gameEvent;
        }
        
        /// <summary>
        /// MoveTo targets are absolute cell indexes, not offsets. Game moves the player by target
        /// minus current position, so a player landing on 84 moves 94 − 84 = 10 cells, and the new
        /// cell's event is then checked in turn.
        /// </summary>
        private void InitCellDetails()
        {
            Cell cell = cells[15];
            cell.GameEvent = CreateGameEvent(GameEventType.MoveTo, 0);
            cell.Description = "Oil leak, Move back to start";

            cell = cells[16];
            cell.GameEvent = CreateGameEvent(GameEventType.MoveTo, 0);
            cell.Description = "Oil leak, Move back to start";

            cell = cells[31];
            cell.GameEvent = CreateGameEvent(GameEventType.MoveTo, 42);
            cell.Description = "Overtake, Move forward 10 spaces";
            
            cell = cells[35];
            cell.GameEvent = CreateGameEvent(GameEventType.MissTurn, 1);
            cell.Description = "Skid, Miss a turn";

            cell = cells[36];
            cell.GameEvent = CreateGameEvent(GameEventType.MissTurn, 1);
            cell.Description = "Skid, Miss a turn";

            cell = cells[45];
            cell.GameEvent = CreateGameEvent(GameEventType.MissTurn, 1);
            cell.Description = "Faulty gas tank, Miss a turn";

            cell = cells[47];
            cell.GameEvent = CreateGameEvent(GameEventType.MoveTo, 63);
            cell.Description = "Downhill, Go forward 15 spaces";

            cell = cells[48];
            cell.GameEvent = CreateGameEvent(GameEventType.MoveTo, 64);
            cell.Description = "Downhill, Go forward 15 spaces";

            cell = cells[54];
            cell.GameEvent = CreateGameEvent(GameEventType.MissTurn, 1);
            cell.Description = "Tunnel blocked, Miss a turn";

            cell = cells[59];
            cell.GameEvent = CreateGameEvent(GameEventType.MissTurn, 1);
            cell.Description = "Skid, Miss a turn";

            cell = cells[60];
            cell.GameEvent = CreateGameEvent(GameEventType.MissTurn, 1);
            cell.Description = "Skid, Miss a turn";

            cell = cells[67];
            cell.GameEvent = CreateGameEvent(GameEventType.MoveTo, 82);
            cell.Description = "Downhill, Go forward 15 spaces";

            cell = cells[68];
            cell.GameEvent = CreateGameEvent(GameEventType.MoveTo, 83);
            cell.Description = "Downhill, Go forward 15 spaces";

            cell = cells[73];
            cell.GameEvent = CreateGameEvent(GameEventType.MissTurn, 1);
            cell.Description = "Tire puncture, Miss a turn";

            cell = cells[84];
            cell.GameEvent = CreateGameEvent(GameEventType.MoveTo, 94);
            cell.Description = "Over take, Move forward 10 spaces";

            cell = cells[85];
            cell.GameEvent = CreateGameEvent(GameEventType.MoveTo, 95);
            cell.Description = "Over take, Move forward 10 spaces";

            cell = cells[87];
            cell.GameEvent = CreateGameEvent(GameEventType.MissTurn, 1);
            cell.Description = "Crash, Miss a turn";

            cell = cells[88];
            cell.GameEvent = CreateGameEvent(GameEventType.MissTurn, 1);
            cell.Description = "Crash, Miss a turn";

            cell = cells[95];
            cell.GameEvent = CreateGameEvent(GameEventType.Stuck, 6);
            cell.Description = "Flat tire, Wait till 6 is thrown";

            // Landing here ends the game; Game separately clamps any move past the end to NoOfCell
            // − 1.
            cell = cells[99];
            cell.GameEvent = CreateGameEvent(GameEventType.Win, null);
            cell.Description = "Winning post";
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
