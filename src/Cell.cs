/*
 * Describes one numbered board square with its text and an optional GameEvent; a plain square
 * keeps GameEvent null, as the test for square 10 expects.
 */
using System;

namespace ValvaTor.FormulaCRacing
{
    public class Cell
    {
        private int number;

        private GameEvent gameEvent;

        private string description;

        public int Number
        {
            get { return number; }
            set { number = value; }
        }

        public GameEvent GameEvent
        {
            get { return gameEvent; }
            set { gameEvent = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }
    }
}
