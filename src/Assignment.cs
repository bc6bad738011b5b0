/*
 * Holds one quiz question with its expected answers and loosely typed parameters, and grades given
 * answers by exact, ordered, case-sensitive string comparison.
 */
using System;

namespace ValvaTor.FormulaCRacing
{
    public class Assignment
    {
        private string question;

        private string[] answers = new string[1];

        private object[] parameters = new object[3];

        public string Question
        {
            get { return question; }
            set { question = value; }
        }

        public string[] Answers
        {
            get { return answers; }
            set { answers = value; }
        }

        public object[] Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        /// <summary>
        /// Fails fast on a length mismatch, then needs every position to match by ordinal equality;
        /// a null givenAnswers throws, and two empty arrays pass.
        /// </summary>
        public bool CheckAnswers(string[] givenAnswers)
        {
            if (givenAnswers.Length != answers.Length)
            {
                return false;
            }
            for (int i = 0; i < answers.Length; i++)
            {
                if (givenAnswers[i] != answers[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
