/*
 * Gives general formulas for three homologous series and computes their relative molecular mass
 * from whole-number atomic masses (C 12, H 1, O 16).
 */
using System;

namespace ValvaTor.FormulaCRacing
{
    public class Chemistry
    {
        public const string AlkaneFormula = "CnH2n+2";

        public const string AlkeneFormula = "CnH2n";

        public const string AlcoholFormula = "CnH2n+1OH";

        private const int CarbonMass = 12;

        private const int HydrogenMass = 1;

        private const int OxygenMass = 16;

        public static int GetAlkaneRMM(int n)
        {
            return CarbonMass * n + HydrogenMass * (2 * n + 2);
        }

        public static int GetAlkeneRMM(int n)
        {
            return CarbonMass * n + HydrogenMass * 2 * n;
        }

        public static int GetAlcoholRMM(int n)
        {
            // The hydroxyl hydrogen is added apart from the 2n+1 chain hydrogens; for n=3,
            // 36+7+16+1 gives 60.
            return CarbonMass * n + HydrogenMass * (2 * n + 1) + OxygenMass + HydrogenMass;
        }
    }
}
