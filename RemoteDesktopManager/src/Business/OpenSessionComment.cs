namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>What the user gave when asked for a comment or a ticket number on opening an entry.</summary>
    public class OpenSessionComment
    {
        public OpenSessionComment()
        {
        }

        public OpenSessionComment(string comment, string ticketNumber)
        {
            Comment = comment;
            TicketNumber = ticketNumber;
        }

        public string Comment { get; set; }

        public string TicketNumber { get; set; }
    }
}
