using System;
using System.Linq;

namespace Daldevel.Utils.CommandLine
{
    /// <summary>
    /// A switch the command line can hold, known by one or more names. A name is matched without
    /// case and without the "/" or "-" before it and the ":" after it, so "datasource:" answers to
    /// "/datasource:value", "/DataSource value" and "-datasource=value".
    /// </summary>
    public abstract class CommandLineOption
    {
        protected CommandLineOption(params string[] switches)
        {
            if (switches == null || switches.Length == 0 || switches.Any(string.IsNullOrWhiteSpace))
            {
                throw new ArgumentException("A command line option needs at least one name.", nameof(switches));
            }

            Switches = switches;
        }

        public string[] Switches { get; }

        /// <summary>
        /// True once the switch was seen on the command line.
        /// </summary>
        public bool Found { get; internal set; }

        /// <summary>
        /// Whether the switch takes a value.
        /// </summary>
        public abstract bool TakesValue { get; }

        public bool Matches(string name)
        {
            string normalized = NormalizeName(name);
            return Switches.Any(s => string.Equals(NormalizeName(s), normalized, StringComparison.OrdinalIgnoreCase));
        }

        internal virtual void Reset()
        {
            Found = false;
        }

        internal abstract void AddValue(string value);

        internal static string NormalizeName(string name)
        {
            return (name ?? string.Empty).Trim().TrimStart('/', '-').TrimEnd(':', '=');
        }

        public override string ToString()
        {
            return "/" + NormalizeName(Switches[0]);
        }
    }

    /// <summary>
    /// A switch that is either there or not ("/close").
    /// </summary>
    public class BoolCommandLineOption : CommandLineOption
    {
        public BoolCommandLineOption(params string[] switches)
            : base(switches)
        {
        }

        public override bool TakesValue => false;

        internal override void AddValue(string value)
        {
        }
    }

    /// <summary>
    /// A switch with a value ("/host:server", "/host server"). Each time the switch appears adds
    /// its value; a list such as "/session:id1;id2" stays one value that the caller splits.
    /// </summary>
    public class ValueCommandLineOption : CommandLineOption
    {
        private string[] values = new string[0];

        public ValueCommandLineOption(params string[] switches)
            : base(switches)
        {
        }

        public override bool TakesValue => true;

        public string[] Values => values;

        internal override void AddValue(string value)
        {
            values = values.Concat(new[] { value }).ToArray();
        }

        internal override void Reset()
        {
            base.Reset();
            values = new string[0];
        }
    }
}
