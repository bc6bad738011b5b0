/*
 * xUnit tests that check the shared Board after initialization, the range and coverage of Dice
 * rolls, and that Assignment grading accepts the computed relative molecular mass and rejects near
 * misses and empty input.
 */
using System;
using Xunit;

namespace ValvaTor.FormulaCRacing.Tests
{
    public class GameTests
    {
        [Fact]
        public void BoardIsSetUpAsGameInitGameDoes()
        {
            // Board is a shared singleton, so the test sets its size and calls InitBoard before
            // reading cells.
            Board board = Board.GetInstance();
            board.NoOfCell = GameConst.NoOfCell;
            board.InitBoard();

            Assert.Equal(100, board.Cells.Count);
            // Cells is indexed from zero; the check on cell 57 expects a cell's Number to equal
            // its index, making index 99 the last square.
            Assert.Equal(57, board.Cells[57].Number);
            Assert.Null(board.Cells[10].GameEvent);
            AssertEvent(board.Cells[15], GameEventType.MoveTo, 0);
            AssertEvent(board.Cells[31], GameEventType.MoveTo, 42);
            AssertEvent(board.Cells[35], GameEventType.MissTurn, 1);
            AssertEvent(board.Cells[95], GameEventType.Stuck, 6);
            AssertEvent(board.Cells[99], GameEventType.Win, null);
            Assert.Equal("Winning post", board.Cells[99].Description);
        }

        /// <summary>
        /// Assumes the cell has a GameEvent; a cell without one ends the test with a
        /// NullReferenceException.
        /// </summary>
        private static void AssertEvent(Cell cell, GameEventType type, object parameter)
        {
            Assert.Equal(type, cell.GameEvent.Type);
            Assert.Equal(parameter, cell.GameEvent.Parameter);
        }

        [Theory]
        [InlineData(6)]
        [InlineData(3)]
        public void DiceRollStaysWithinOneToMaxNumber(int maxNumber)
        {
            Dice dice = new Dice();
            dice.MaxNumber = maxNumber;
            // Slot 0 stays unused so each face indexes its own slot.
            bool[] seen = new bool[maxNumber + 1];
            for (int i = 0; i < 200; i++)
            {
                int value = dice.Roll();
                Assert.InRange(value, 1, maxNumber);
                Assert.Equal(value, dice.Number);
                seen[value] = true;
            }
            // The segment skips slot 0 and covers faces 1 to maxNumber, so every face must appear
            // at least once in 200 rolls.
            Assert.DoesNotContain(false, new ArraySegment<bool>(seen, 1, maxNumber));
        }

        [Theory]
        [InlineData(1, 1, "16", "14")]
        [InlineData(2, 2, "28", "30")]
        [InlineData(3, 2, "46", "45")]
        public void QuizCheckPassesOnlyTheRightRMM(int funcGroup, int noOfCarbon, string right, string wrong)
        {
            // Answers starts as one null slot, so writing index 0 sets the single expected answer.
            Assignment assignment = new Assignment();
            if (funcGroup == 1)
            {
                assignment.Answers[0] = Chemistry.GetAlkaneRMM(noOfCarbon).ToString();
            }
            else if (funcGroup == 2)
            {
                // For two carbons, 24 + 4 gives 28, so "28" passes and "30" fails.
                assignment.Answers[0] = Chemistry.GetAlkeneRMM(noOfCarbon).ToString();
            }
            else
            {
                assignment.Answers[0] = Chemistry.GetAlcoholRMM(noOfCarbon).ToString();
            }

            Assert.True(assignment.CheckAnswers(new string[] { right }));
            Assert.False(assignment.CheckAnswers(new string[] { wrong }));
            // An empty string has the right length of one element but never equals a number's
            // text, so it fails on the element check.
            Assert.False(assignment.CheckAnswers(new string[] { "" }));
        }
    }
}
