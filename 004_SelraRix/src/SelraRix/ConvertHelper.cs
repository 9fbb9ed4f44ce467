using System.Collections.Generic;

namespace SelraRix
{
    public static class ConvertHelper
    {
        /// <summary>
        /// The pieces of a string joined with splitter (the login history lists); an empty string gives
        /// one empty piece, as it was saved.
        /// </summary>
        public static List<string> AnalyzeString(string text, char splitter)
        {
            return new List<string>((text ?? "").Split(splitter));
        }
    }
}
