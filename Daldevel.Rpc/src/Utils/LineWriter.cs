/*
 * Collects lines of text with tab indentation and joins them into one string.
 */
using System;
using System.Collections.Generic;

namespace Daldevel.Rpc.Utils
{
    internal class LineWriter
    {
        readonly List<string> lines = new List<string>();
        int indentation;

        public void PushIndent()
        {
            indentation += 1;
        }

        /// <summary>
        /// Extra pops are ignored, so the indentation never drops below zero.
        /// </summary>
        public void PopIndent()
        {
            indentation -= 1;
            if (indentation < 0)
                indentation = 0;
        }

        public void WriteLine(string line)
        {
            // Indentation is applied when a line is written: after one PushIndent, x is stored as
            // a tab followed by x.
            lines.Add(new string('\t', indentation) + line);
        }

        public void WriteLines(params string[] lines)
        {
            foreach(var line in lines)
            {
                WriteLine(line);
            }
        }

        public string Build()
        {
            // No newline follows the last line.
            return String.Join(Environment.NewLine, lines);
        }
    }
}
