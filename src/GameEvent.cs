/*
 * Pairs a GameEventType with an untyped parameter whose meaning depends on the type; the tests
 * store ints for MoveTo, MissTurn and Stuck and null for Win.
 */
using System;

namespace ValvaTor.FormulaCRacing
{
    public enum GameEventType
    {
        MoveTo,
        MissTurn,
        Stuck,
        Win
    }

    public class GameEvent
    {
        private GameEventType type;

        private object parameter;

        public GameEventType Type
        {
            get { return type; }
            set { type = value; }
        }

        public object Parameter
        {
            get { return parameter; }
            set { parameter = value; }
        }
    }
}
