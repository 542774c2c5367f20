using System;
using System.Text;

namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani
{
    /// <summary>
    /// Převody mezi číselnou hodnotou a zápisem římskými číslicemi.
    /// </summary>
    public static class Konverze
    {
        private static readonly int[] msintHodnoty = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
        private static readonly string[] msstrCislice = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };

        /// <summary>
        /// Vrací zápis kladného čísla římskými číslicemi, např. 12 dává "XII".
        /// </summary>
        public static string CiselnaHodnotaNaRimske(int hodnota)
        {
            if (hodnota < 1)
                throw new ArgumentOutOfRangeException(nameof(hodnota), "Římskými číslicemi lze zapsat jen kladné číslo.");
            var sb = new StringBuilder();
            for (var i = 0; i < msintHodnoty.Length; i++)
            {
                while (hodnota >= msintHodnoty[i])
                {
                    sb.Append(msstrCislice[i]);
                    hodnota -= msintHodnoty[i];
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Vrací hodnotu zápisu římskými číslicemi, který už prošel vzorem
        /// <see cref="OznaceniOblasti.RimskeCislice"/>; menší číslice před větší se odečítá.
        /// </summary>
        public static int RimskeNaCiselnouHodnotu(string rimske)
        {
            var hodnota = 0;
            for (var i = 0; i < rimske.Length; i++)
            {
                var cislice = HodnotaCislice(rimske[i]);
                if (i + 1 < rimske.Length && cislice < HodnotaCislice(rimske[i + 1]))
                    hodnota -= cislice;
                else
                    hodnota += cislice;
            }
            return hodnota;
        }

        private static int HodnotaCislice(char cislice)
        {
            return msintHodnoty[Array.IndexOf(msstrCislice, cislice.ToString())];
        }
    }
}
