using System;
using System.Collections.Generic;
using System.Linq;

namespace Daldevel.Utils.CommandLine
{
    /// <summary>
    /// Parses a command line against the switches registered with it. A switch starts with "/" or
    /// "-"; a value follows after ":" or "=" in the same argument, or as the next argument when
    /// that one is not itself a switch. Quotes the shell left around a value are removed.
    /// </summary>
    public class CommandLineManager
    {
        private readonly List<CommandLineOption> options = new List<CommandLineOption>();
        private readonly List<string> errors = new List<string>();

        /// <summary>
        /// The text shown when the command line cannot be used (usually the help).
        /// </summary>
        public string DefaultMessage { get; set; }

        public CommandLineOption[] Options => options.ToArray();

        /// <summary>
        /// What was wrong with the last command line processed.
        /// </summary>
        public string[] Errors => errors.ToArray();

        /// <summary>
        /// Arguments of the last command line that are not switches.
        /// </summary>
        public string[] UnnamedValues { get; private set; } = new string[0];

        public void RegisterCommandLineSwitch(CommandLineOption option)
        {
            if (option == null)
            {
                throw new ArgumentNullException(nameof(option));
            }

            foreach (var name in option.Switches)
            {
                var existing = FindOption(name);
                if (existing != null)
                {
                    options.Remove(existing);
                }
            }

            options.Add(option);
        }

        public CommandLineOption GetCommandLineOptionBySwitch(string name)
        {
            return FindOption(name);
        }

        /// <summary>
        /// Forgets the registered switches and what the last command line set.
        /// </summary>
        public void Reset()
        {
            options.Clear();
            errors.Clear();
            UnnamedValues = new string[0];
        }

        /// <summary>
        /// Parses the arguments. Returns false when no registered switch was found, or when the
        /// command line is wrong: a value switch without its value, or (unless
        /// ignoreUnknownSwitches) a switch nobody registered.
        /// </summary>
        public bool Process(string[] args, bool ignoreUnknownSwitches)
        {
            foreach (var option in options)
            {
                option.Reset();
            }

            errors.Clear();
            var unnamed = new List<string>();
            if (args == null)
            {
                UnnamedValues = new string[0];
                return false;
            }

            for (int index = 0; index < args.Length; index++)
            {
                string argument = args[index];
                if (!IsSwitch(argument))
                {
                    unnamed.Add(Unquote(argument));
                    continue;
                }

                string body = argument.TrimStart('/', '-');
                string name = body;
                string value = null;
                int separator = body.IndexOfAny(new[] { ':', '=' });
                if (separator >= 0)
                {
                    name = body.Substring(0, separator);
                    value = body.Substring(separator + 1);
                }

                var option = FindOption(name);
                if (option == null)
                {
                    if (!ignoreUnknownSwitches)
                    {
                        errors.Add("Unknown switch: " + argument);
                    }

                    continue;
                }

                option.Found = true;
                if (!option.TakesValue)
                {
                    continue;
                }

                if (value == null && index + 1 < args.Length && !IsSwitch(args[index + 1]))
                {
                    value = args[++index];
                }

                if (value == null)
                {
                    errors.Add("Missing value for switch: " + argument);
                    continue;
                }

                option.AddValue(Unquote(value));
            }

            UnnamedValues = unnamed.ToArray();
            return errors.Count == 0 && options.Any(o => o.Found);
        }

        private CommandLineOption FindOption(string name)
        {
            return options.FirstOrDefault(o => o.Matches(name));
        }

        private static bool IsSwitch(string argument)
        {
            if (string.IsNullOrEmpty(argument) || argument.Length < 2)
            {
                return false;
            }

            // A lone "-" or a negative number is a value, not a switch; "/" starts a switch only
            // when a name follows (an absolute path such as "/tmp/a" is a value).
            if (argument[0] == '-')
            {
                return !char.IsDigit(argument[1]);
            }

            if (argument[0] == '/')
            {
                string body = argument.Substring(1);
                int separator = body.IndexOfAny(new[] { ':', '=' });
                string name = separator >= 0 ? body.Substring(0, separator) : body;
                return name.Length > 0 && name.IndexOf('/') < 0;
            }

            return false;
        }

        private static string Unquote(string value)
        {
            if (value != null && value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
            {
                return value.Substring(1, value.Length - 2);
            }

            return value;
        }
    }
}
