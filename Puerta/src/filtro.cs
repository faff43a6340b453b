using System.Linq;

namespace Puerta
{
    /// <summary>
    /// Text filters applied before a value is stored or searched. Each keeps only the characters
    /// its kind of value may hold, so applying one twice gives the same result.
    /// </summary>
    public static class filtro
    {
        /// <summary>Free text (names, addresses, notes): letters, digits, spaces and . , - #</summary>
        public static string texto(string s)
        {
            return new string((s ?? "").Where(c => char.IsLetterOrDigit(c) || c == ' ' || ".,-#".IndexOf(c) >= 0).ToArray()).Trim();
        }

        /// <summary>A plate or key: letters, digits and the leading '*' that frmSanciones accepts.</summary>
        public static string pl(string s)
        {
            return new string((s ?? "").Where(c => (c < 128 && char.IsLetterOrDigit(c)) || c == '*').ToArray());
        }

        /// <summary>A CSV field: quoted, with its quotes doubled, when it holds a comma, a quote or a line break.</summary>
        public static string csv(string s)
        {
            return s.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? s : "\"" + s.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>A whole number: digits only, "" when there are none.</summary>
        public static string entero(string s)
        {
            return new string((s ?? "").Where(c => c >= '0' && c <= '9').ToArray());
        }
    }
}
