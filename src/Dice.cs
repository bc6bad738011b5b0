/*
 * Models one die: Roll stores a value from 1 to MaxNumber in Number, and any change to Number
 * raises PropertyChanged so bound views update.
 */
using System;
using System.ComponentModel;

namespace ValvaTor.FormulaCRacing
{
    public class Dice: INotifyPropertyChanged
    {
        private int maxNumber;

        private int number;

        private Random random = new Random();

        public int Number
        {
            get { return number; }
            set 
            { 
                number = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Number"));
                }
            }
        }

        public int MaxNumber
        {
            get { return maxNumber; }
            set { maxNumber = value; }
        }
        public int Roll()
        {
            // Next(maxNumber) yields 0 to maxNumber − 1, and the increment shifts that to 1 to
            // maxNumber; with MaxNumber 6, a draw of 5 becomes 6.
            int value = random.Next(maxNumber);
            value++;
            Number = value;
            return value;
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
