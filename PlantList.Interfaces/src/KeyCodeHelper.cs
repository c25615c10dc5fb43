using System;
using System.Text;

namespace GarvoLio
{
    public static class KeyCodeHelper
    {
        // Notes about criteria.
        // - If Source contains multiple words, use the first character of each word
        // - If Source contains "x" or not alphanumeric, skip to next word or character
        // - If Source contains multiple words:
        //   - if only two words:
        //     - if generated keycode is two characters, use it
        //     - if not generated keycode, truncate Source to 3 characters
        //   - if more than two words:
        //     - if only one valid character found, truncate Source to three characters
        
        /// <summary>
        /// Generate a KeyCode based on the botanicalName.
        /// </summary>
        /// <param name="botanicalName">Botanical Name to generate the KeyCode from</param>
        /// <returns>KeyCode based on Botanical Name</returns>
        public static string GenerateKeyCode(string botanicalName)
        {
            // Null or empty input gives an empty code.
            if (string.IsNullOrEmpty(botanicalName))
            {
                return string.Empty;
            }
            // Names of up to three characters are returned unchanged, even if they contain spaces
            // or punctuation.
            if (botanicalName.Length <= 3)
            {
                return botanicalName;
            }

            StringBuilder sb = new StringBuilder();
            // Splits on single spaces only, so consecutive spaces give empty parts, and those add
            // nothing.
            String[] botanicalParts = botanicalName.Split(' ');
            string charTest;

            foreach (string botanicalPart in botanicalParts)
            {
                charTest = FirstValidChar(botanicalPart);
                sb.Append(charTest);
                // Each part adds at most one character, so the third valid part ends the scan.
                if (sb.Length == 3)
                {
                    break;
                }
            }
            // Only an exact two-part name keeps a two-letter code, e.g. "Acer rubrum" gives "Ar".
            // "Acer x rubrum" also finds two characters but has three parts, so it falls through
            // and gives "Ace".
            if (sb.Length == 2 && botanicalParts.Length == 2)
            {
                return sb.ToString();
            }
            if (sb.Length < 3)
            {
                // Length is at least four here, so this cannot overrun. It takes the raw first
                // three characters, e.g. "Picea" gives "Pic".
                return botanicalName.Substring(0, 3);
            }
            else
            {
                return sb.ToString();
            }
        }

        /// <summary>
        /// Find the first valid (non-space, alphanumeric) character for KeyCode generation
        /// </summary>
        /// <param name="Source">String to scan</param>
        /// <returns>First valid character after removing embedded x&apos;s and following-return,
        /// and skipping characters that aren&apos;t alphanumeric</returns>
        private static string FirstValidChar(string Source)
        {
            // A standalone x part contributes nothing, so the next part supplies the character.
            if (Source == "x")
            {
                return string.Empty;
            }

            string CharTest;
            const string TEMPLATE = "‘!@#$%^&*()_+:;<,>.?/~`- '\"\\|{}[]";
            // Quoted x's are removed whole. Otherwise the quote would be skipped and the x taken.
            // Matching is case-sensitive, so "X" is kept.
            string SourceFiltered = Source.Replace("'x'", "");
            SourceFiltered = SourceFiltered.Replace("`x`", "");
            SourceFiltered = SourceFiltered.Replace("\"x\"", "");
            SourceFiltered = SourceFiltered.Replace(" x ", "");

            for (int i = 0; i < SourceFiltered.Length; i++)
            {
                CharTest = SourceFiltered.Substring(i, 1);
                // A character is valid when it is absent from TEMPLATE. The lookup is
                // culture-sensitive, not ordinal.
                if (TEMPLATE.IndexOf(CharTest, System.StringComparison.CurrentCulture) == -1)
                {
                    return CharTest;
                }
            }
            // A part with no valid characters adds nothing to the code.
            return string.Empty;
        }
    }
}
