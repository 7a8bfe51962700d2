/*
 * Extracts plain text from an RTF string in one left-to-right pass: braces open and close groups,
 * backslashes start escapes, control words or control symbols, and every other character is
 * copied. A stack keeps each enclosing group's skip flag, so font, color, style, info and picture
 * tables and "\*" groups drop out together with everything nested in them. For example,
 * "{\rtf1{\fonttbl{\f0 Arial;}}Hi}" gives "Hi".
 */
using System.Text;

namespace Daldevel.RemoteDesktopManager.Business.Helpers
{
    /// <summary>Reads the text of an RTF document (control words, groups of destinations and escapes dropped).</summary>
    public static class RtfHelper
    {
        public static string ToText(string rtf)
        {
            // Non-RTF text, null and empty strings pass through unchanged, so any description can
            // be run through here.
            if (string.IsNullOrEmpty(rtf) || !rtf.TrimStart().StartsWith("{\\rtf"))
                return rtf;

            var text = new StringBuilder();
            // Holds the skip flag of each enclosing group, so skipping ends exactly with the group
            // that began it.
            var skipDepth = new System.Collections.Generic.Stack<bool>();
            bool skipping = false;
            int i = 0;

            while (i < rtf.Length)
            {
                char c = rtf[i];
                if (c == '{')
                {
                    skipDepth.Push(skipping);
                    i++;
                    // "{\*\dest ...}" and the tables before the text are not text.
                    if (i + 1 < rtf.Length && rtf[i] == '\\' && rtf[i + 1] == '*')
                        skipping = true;
                    else if (IsDestination(rtf, i, "fonttbl") || IsDestination(rtf, i, "colortbl") || IsDestination(rtf, i, "stylesheet") || IsDestination(rtf, i, "info") || IsDestination(rtf, i, "pict"))
                        skipping = true;
                }
                else if (c == '}')
                {
                    // A stray "}" with nothing pushed clears skipping rather than throwing.
                    skipping = skipDepth.Count > 0 && skipDepth.Pop();
                    i++;
                }
                else if (c == '\\')
                {
                    i++;
                    if (i >= rtf.Length)
                        break;

                    char next = rtf[i];
                    if (next == '\\' || next == '{' || next == '}')
                    {
                        if (!skipping)
                            text.Append(next);
                        i++;
                    }
                    else if (next == '\'')
                    {
                        // Hex escape: \'e9 reads byte 0xE9, which Latin-1 maps to é; three
                        // characters are consumed even when they are not hex.
                        if (i + 2 < rtf.Length && int.TryParse(rtf.Substring(i + 1, 2), System.Globalization.NumberStyles.HexNumber, null, out int code) && !skipping)
                            text.Append(Encoding.Latin1.GetString(new[] { (byte)code }));
                        i += 3;
                    }
                    else
                    {
                        // Control word: letters, then an optional signed number, then one space
                        // that belongs to the word, e.g. "\fs24 x" gives word fs, parameter 24 and
                        // leaves i on x.
                        int start = i;
                        while (i < rtf.Length && char.IsLetter(rtf[i]))
                            i++;
                        string word = rtf.Substring(start, i - start);
                        int paramStart = i;
                        if (i < rtf.Length && (rtf[i] == '-' || char.IsDigit(rtf[i])))
                        {
                            i++;
                            while (i < rtf.Length && char.IsDigit(rtf[i]))
                                i++;
                        }
                        string parameter = rtf.Substring(paramStart, i - paramStart);
                        if (i < rtf.Length && rtf[i] == ' ')
                            i++;

                        // Words inside skipped groups are still scanned so the index moves past
                        // them, but they add no text.
                        if (skipping)
                            continue;

                        if (word == "par" || word == "line")
                            text.Append('\n');
                        else if (word == "tab")
                            text.Append('\t');
                        else if (word == "u" && int.TryParse(parameter, out int unicode))
                        {
                            text.Append((char)(unicode < 0 ? unicode + 65536 : unicode));
                            // The character after \uN stands in for readers without Unicode.
                            if (i < rtf.Length && rtf[i] != '\\' && rtf[i] != '{' && rtf[i] != '}')
                                i++;
                        }
                        else if (word.Length == 0 && start < rtf.Length && !skipping)
                        {
                            // Control symbols such as "\~" (non-breaking space).
                            if (rtf[start] == '~')
                                text.Append(' ');
                            // Steps back to just past the symbol, because the parameter scan may
                            // have taken it, e.g. for "\-" the "-" was read as a sign.
                            i = start + 1;
                        }
                    }
                }
                else if (c == '\r' || c == '\n')
                {
                    // Raw line breaks in the source are only formatting; breaks in the text come
                    // from \par and \line.
                    i++;
                }
                else
                {
                    if (!skipping)
                        text.Append(c);
                    i++;
                }
            }

            // Trailing breaks from a final \par are dropped, e.g. "{\rtf1 Hello\par World\par}"
            // gives "Hello\nWorld".
            return text.ToString().TrimEnd('\n');
        }

        private static bool IsDestination(string rtf, int index, string word)
        {
            // True when a backslash followed by the word starts at index, compared ordinally, e.g.
            // index on "\fonttbl" with word fonttbl.
            return string.CompareOrdinal(rtf, index, "\\" + word, 0, word.Length + 1) == 0;
        }
    }
}
