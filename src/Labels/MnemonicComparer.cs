/*
 * Compares mnemonics by ordinal character code, so the order does not depend on culture.
 */
using System;
using System.Collections.Generic;

namespace JaldeMex.Automation.SoMachineBasic.KeypadUmsGenerator.Labels
{
    public class MnemonicComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            // Example: "C#1" sorts before "LLANG#LNG0", which sorts before "X#1", because C < L <
            // X.
            return string.Compare(x, y, StringComparison.Ordinal);
        }
    }
}
