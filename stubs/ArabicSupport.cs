// A small working replacement for ArabicSupport, written from the game's one call: Fix gives each
// Arabic letter its contextual presentation form and reverses the line for left-to-right display,
// keeping runs of digits and Latin letters in their own order. Hebrew is reversed the same way.
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
    public static class ArabicFixer
    {
        // Letters that join only to the letter before them: alef forms, dal, thal, reh, zain, waw,
        // teh marbuta and alef maksura. Hamza joins to neither side.
        const string RightJoining = "\u0622\u0623\u0624\u0625\u0627\u0629\u062F\u0630\u0631\u0632\u0648\u0649";
        const char Hamza = '\u0621';
        static readonly Dictionary<char, char> isolatedForms = new Dictionary<char, char>();

        static ArabicFixer()
        {
            // Presentation forms B list each letter in order: isolated, final, then initial and
            // medial for letters that join on both sides.
            char form = '\uFE80';
            for (char letter = '\u0621'; letter <= '\u064A'; letter++)
            {
                if (letter > '\u063A' && letter < '\u0641')
                    continue;
                isolatedForms[letter] = form;
                form += (char)(letter == Hamza ? 1 : RightJoining.Contains(letter) ? 2 : 4);
            }
        }

        static bool IsLetter(char c) => isolatedForms.ContainsKey(c);
        static bool JoinsBoth(char c) => IsLetter(c) && c != Hamza && !RightJoining.Contains(c);

        public static string Fix(string str)
        {
            var shaped = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];
                if (!IsLetter(c))
                {
                    shaped.Append(c);
                    continue;
                }
                bool joinsPrevious = c != Hamza && i > 0 && JoinsBoth(str[i - 1]);
                bool joinsNext = JoinsBoth(c) && i + 1 < str.Length && IsLetter(str[i + 1]) && str[i + 1] != Hamza;
                int offset = joinsPrevious ? (joinsNext ? 3 : 1) : (joinsNext ? 2 : 0);
                shaped.Append((char)(isolatedForms[c] + offset));
            }

            // Reversed for display; a run of digits or Latin letters keeps its own order.
            var runs = new List<string>();
            foreach (char c in shaped.ToString())
                if (c < '\u0590' && char.IsLetterOrDigit(c) && runs.Count > 0 && IsLeftToRight(runs[runs.Count - 1]))
                    runs[runs.Count - 1] += c;
                else
                    runs.Add(c.ToString());
            runs.Reverse();
            return string.Concat(runs);
        }

        static bool IsLeftToRight(string run) => run[0] < '\u0590' && char.IsLetterOrDigit(run[0]);
    }
}
