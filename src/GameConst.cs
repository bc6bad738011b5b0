/*
 * Shared limits: board size in squares and maximum player count.
 */
using System;

namespace ValvaTor.FormulaCRacing
{
    public class GameConst
    {
        public const int NoOfCell = 100;

        public const int MaxNoOfPlayer = 4;
    }
}
