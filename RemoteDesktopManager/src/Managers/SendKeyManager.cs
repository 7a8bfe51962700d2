/*
 * Types a macro into an entry's session through a typist callback. It returns false only when no
 * session is open.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Types a macro into the entry's open session. "{Delay}" splits the macro into commands sent
    /// commandDelay milliseconds apart; "{Enter}" and "{Tab}" are keys; variables are expanded,
    /// the password ones only when allowPassword is set.
    /// </summary>
    public static class SendKeyManager
    {
        public static bool Send(string macro, int delay, int commandDelay, Connection connection, bool allowPassword)
        {
            // An empty macro counts as success without looking for a session.
            if (string.IsNullOrEmpty(macro))
            {
                return true;
            }

            Action<string> type = ConsoleSessionPump.GetTypist(connection);
            if (type == null)
            {
                LogManager.LogDebug($"Typing macro: no open session for {connection?.Name}", DebugLevel.Debug);
                return false;
            }

            bool first = true;
            // The split is case-insensitive, and a macro without {Delay} is one command. The pause
            // falls only between commands, never before the first.
            foreach (string command in Regex.Split(macro, "{Delay}", RegexOptions.IgnoreCase))
            {
                if (!first && commandDelay > 0)
                {
                    Thread.Sleep(commandDelay);
                }
                first = false;

                // The password token is removed before variables are expanded, so it stays out of
                // the typed text.
                string text = allowPassword ? command : Regex.Replace(command, @"\$PASSWORD\$", string.Empty, RegexOptions.IgnoreCase);
                text = VariableManager.ExpandVariables(text);
                text = Regex.Replace(text, "{Enter}", "\r", RegexOptions.IgnoreCase);
                text = Regex.Replace(text, "{Tab}", "\t", RegexOptions.IgnoreCase);
                // With no key delay the command is typed in one call. Otherwise "ab{Enter}" with
                // delay 50 becomes three calls with 50 ms after each.
                if (delay <= 0)
                {
                    type(text);
                    continue;
                }

                foreach (char c in text)
                {
                    type(c.ToString());
                    Thread.Sleep(delay);
                }
            }

            return true;
        }
    }
}
