/*
 * Splits a keyword string into distinct keywords and builds keyword lists from it. The
 * one-argument GetKeywords marks each keyword of the string selected with a count of 1. The
 * two-argument form splits each connection's keywords, counts them case-insensitively, selects
 * those found in the current string, adds current keywords that no connection carries, and returns
 * all of them sorted by name. Both forms get their keywords from Split.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Keywords are kept on an entry as one string; a keyword holding a space is written in quotes.
    /// </summary>
    public static class KeywordsManager
    {
        public static string[] Split(string keywords)
        {
            var result = new List<string>();
            if (string.IsNullOrWhiteSpace(keywords))
            {
                return result.ToArray();
            }

            bool quoted = false;
            var current = new System.Text.StringBuilder();
            // Quote marks are dropped and switch separators off until the next quote. For example,
            // a "b c",A gives "a" and "b c", and the final "A" is skipped as a case-insensitive
            // duplicate. An unclosed quote keeps the rest of the string in one keyword.
            foreach (char c in keywords)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                }
                else if ((c == ' ' || c == ',' || c == ';') && !quoted)
                {
                    Add(result, current);
                }
                else
                {
                    current.Append(c);
                }
            }

            // Flushes the last keyword, since the string need not end with a separator.
            Add(result, current);
            return result.ToArray();
        }

        private static void Add(List<string> result, System.Text.StringBuilder current)
        {
            // Consecutive separators leave an empty keyword, which is skipped; for duplicates the
            // first spelling seen is kept.
            string keyword = current.ToString().Trim();
            current.Clear();
            if (keyword.Length > 0 && !result.Contains(keyword, StringComparer.OrdinalIgnoreCase))
            {
                result.Add(keyword);
            }
        }

        public static Keyword[] GetKeywords(string currentKeywords)
        {
            return Split(currentKeywords).Select(k => new Keyword { Name = k, Selected = true, Count = 1 }).ToArray();
        }

        /// <summary>
        /// Every keyword the entries carry, counted, the ones in currentKeywords selected; sorted by name.
        /// </summary>
        public static SortableBindingList<Keyword> GetKeywords(string currentKeywords, Connection[] connections)
        {
            var current = new HashSet<string>(Split(currentKeywords), StringComparer.OrdinalIgnoreCase);
            var counts = new Dictionary<string, Keyword>(StringComparer.OrdinalIgnoreCase);
            foreach (Connection connection in connections ?? Array.Empty<Connection>())
            {
                foreach (string name in Split((string)connection.MetaInformation.Keywords))
                {
                    if (!counts.TryGetValue(name, out Keyword keyword))
                    {
                        // A new keyword starts uncounted and is counted on the next line, so its
                        // first sighting gives 1.
                        counts[name] = keyword = new Keyword { Name = name, Selected = current.Contains(name) };
                    }
                    keyword.Count++;
                }
            }

            // Current keywords that no entry carries are still listed and selected, with Count
            // left unset.
            foreach (string name in current.Where(n => !counts.ContainsKey(n)))
            {
                counts[name] = new Keyword { Name = name, Selected = true };
            }

            var list = new SortableBindingList<Keyword>();
            // Sorted case-insensitively, the same way the keywords are matched.
            foreach (Keyword keyword in counts.Values.OrderBy(k => k.Name, StringComparer.OrdinalIgnoreCase))
            {
                list.Add(keyword);
            }

            return list;
        }
    }
}
