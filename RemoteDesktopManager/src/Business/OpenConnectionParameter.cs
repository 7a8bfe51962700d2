namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>How an entry is opened: the mode, and what the open is to log.</summary>
    public class OpenConnectionParameter
    {
        public OpenConnectionParameter()
            : this(OpenConnectionMode.Normal)
        {
        }

        public OpenConnectionParameter(OpenConnectionMode mode)
        {
            Mode = mode;
            WarnOnMultipleOpen = true;
        }

        public OpenConnectionMode Mode { get; set; }

        /// <summary>Comment given ahead (command line), used instead of prompting.</summary>
        public string Comment { get; set; }

        /// <summary>Ticket number given ahead (command line), used instead of prompting.</summary>
        public string TicketNumber { get; set; }

        /// <summary>The gateway to go through, when the open names one.</summary>
        public System.Guid? DaldevelGatewayID { get; set; }

        /// <summary>The open happens before the data source has loaded: no status check and no log.</summary>
        public bool IsBeforeDataSourceLoad { get; set; }

        /// <summary>The entry to open from inside the jump host's session.</summary>
        public Connection Jump { get; set; }

        /// <summary>The entry logged as opened instead of the one opened.</summary>
        public Connection LogConnectionOverride { get; set; }

        public string LogMessageOverride { get; set; }

        public bool WarnOnMultipleOpen { get; set; }

        public OpenConnectionParameter Clone()
        {
            return (OpenConnectionParameter)MemberwiseClone();
        }
    }
}
