using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Daldevel.RemoteDesktopManager.Shell
{
    /// <summary>
    /// Questions asked on the console: the question goes to standard error (so that standard
    /// output keeps only what the program prints as its result) and the answer is read from
    /// standard input. When input has ended every question takes its default answer.
    /// </summary>
    public static class ConsoleInput
    {
        private static readonly object SyncRoot = new object();
        // The input that has ended (input given anew, e.g. by Console.SetIn, is read again).
        private static TextReader endedInput;

        /// <summary>
        /// True once standard input has ended.
        /// </summary>
        public static bool InputEnded
        {
            get
            {
                lock (SyncRoot)
                {
                    return endedInput == Console.In;
                }
            }
        }

        /// <summary>
        /// Reads one line after the prompt; null when input has ended.
        /// </summary>
        public static string ReadLine(string prompt)
        {
            lock (SyncRoot)
            {
                if (endedInput == Console.In)
                {
                    return null;
                }

                if (!string.IsNullOrEmpty(prompt))
                {
                    Console.Error.Write(prompt);
                    Console.Error.Flush();
                }

                string line = Console.In.ReadLine();
                if (line == null)
                {
                    endedInput = Console.In;
                    if (!string.IsNullOrEmpty(prompt))
                    {
                        Console.Error.WriteLine();
                    }
                }

                return line;
            }
        }

        /// <summary>
        /// Reads a secret: without echo on a terminal, as a plain line when input is redirected.
        /// Null when input has ended.
        /// </summary>
        public static string ReadPassword(string prompt)
        {
            if (Console.IsInputRedirected)
            {
                return ReadLine(prompt);
            }

            lock (SyncRoot)
            {
                if (endedInput == Console.In)
                {
                    return null;
                }

                Console.Error.Write(prompt);
                var secret = new StringBuilder();
                while (true)
                {
                    ConsoleKeyInfo key = Console.ReadKey(true);
                    if (key.Key == ConsoleKey.Enter)
                    {
                        break;
                    }

                    if (key.Key == ConsoleKey.Backspace)
                    {
                        if (secret.Length > 0)
                        {
                            secret.Length--;
                        }

                        continue;
                    }

                    if ((key.Modifiers & ConsoleModifiers.Control) != 0 && key.Key == ConsoleKey.D)
                    {
                        endedInput = Console.In;
                        Console.Error.WriteLine();
                        return null;
                    }

                    if (!char.IsControl(key.KeyChar))
                    {
                        secret.Append(key.KeyChar);
                    }
                }

                Console.Error.WriteLine();
                return secret.ToString();
            }
        }

        /// <summary>
        /// A yes/no question; an empty answer or the end of input gives the default.
        /// </summary>
        public static bool Confirm(string question, bool defaultAnswer)
        {
            while (true)
            {
                string answer = ReadLine($"{question} [{(defaultAnswer ? "Y/n" : "y/N")}] ");
                if (answer == null || answer.Trim().Length == 0)
                {
                    return defaultAnswer;
                }

                switch (answer.Trim().ToLowerInvariant())
                {
                    case "y":
                    case "yes":
                        return true;
                    case "n":
                    case "no":
                        return false;
                }

                Console.Error.WriteLine("Please answer y or n.");
            }
        }

        /// <summary>
        /// Lets the user pick one of the choices by number; an empty answer or the end of input
        /// gives the default index, and "c" (when cancel is allowed) gives -1.
        /// </summary>
        public static int Choose(string question, IList<string> choices, int defaultIndex, bool allowCancel)
        {
            if (choices == null || choices.Count == 0)
            {
                return -1;
            }

            if (!string.IsNullOrEmpty(question))
            {
                Console.Error.WriteLine(question);
            }

            for (int index = 0; index < choices.Count; index++)
            {
                Console.Error.WriteLine($"  {index + 1}. {choices[index]}{(index == defaultIndex ? " (default)" : string.Empty)}");
            }

            while (true)
            {
                string answer = ReadLine(allowCancel ? "Choice (number, c to cancel): " : "Choice (number): ");
                if (answer == null || answer.Trim().Length == 0)
                {
                    return defaultIndex;
                }

                answer = answer.Trim();
                if (allowCancel && (answer.Equals("c", StringComparison.OrdinalIgnoreCase) || answer.Equals("cancel", StringComparison.OrdinalIgnoreCase)))
                {
                    return -1;
                }

                if (int.TryParse(answer, out int number) && number >= 1 && number <= choices.Count)
                {
                    return number - 1;
                }

                Console.Error.WriteLine($"Please enter a number from 1 to {choices.Count}.");
            }
        }
    }
}
