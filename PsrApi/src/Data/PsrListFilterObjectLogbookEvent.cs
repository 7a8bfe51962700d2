/*
 * Filter object for one logbook event; its setter keeps Ident equal to the event's name.
 */
using PsrApi.Data.Enums;

namespace PsrApi.Data
{
    public class PsrListFilterObjectLogbookEvent : PsrListFilterObject
    {
        private PsrLogbookEvent _logbookEvent;
        public PsrLogbookEvent LogbookEvent
        {
            get { return _logbookEvent; }
            set { _logbookEvent = value; Ident = _logbookEvent.ToString(); }
        }
    }
}
