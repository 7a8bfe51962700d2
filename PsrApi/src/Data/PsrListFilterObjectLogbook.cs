/*
 * Filter object for logbook entries by event, organisation unit, date range or period, and flags
 * for last-entry-only and entries with info. SetIdent rebuilds Ident from all of these. The two
 * timestamp properties are plain auto-properties, so their values enter Ident only when a later
 * setter calls SetIdent.
 */
using PsrApi.Data.Enums;
using System;

namespace PsrApi.Data
{
    public class PsrListFilterObjectLogbook : PsrListFilterObject
    {
        private PsrLogbookEvent _logbookEvent;
        public PsrLogbookEvent LogbookEvent
        {
            get { return _logbookEvent; }
            // This setter builds Ident from all settings through SetIdent, like the other setters.
            set { _logbookEvent = value; SetIdent(); }
        }

        private Guid? _organisationUnitId;
        public Guid? OrganisationUnitId
        {
            get { return _organisationUnitId; }
            set
            {
                _organisationUnitId = value;
                // Assigning null skips SetIdent, so Ident keeps the previous unit id until another
                // setter rebuilds it.
                if (_organisationUnitId != null)
                    SetIdent();
            }
        }

        public DateTime? TimeStampUtcFrom { get; set; }

        private PsrListFilterObjectLogbookDatePeriod _datePeriod;
        public PsrListFilterObjectLogbookDatePeriod DatePeriod
        {
            get { return _datePeriod; }
            set
            {
                _datePeriod = value;
                SetIdent();
            }
        }
        public DateTime? TimeStampUtcTo { get; set; }

        private bool _lastLogbookEntry;
        public bool LastLogbookEntry
        {
            get { return _lastLogbookEntry; }
            set
            {
                _lastLogbookEntry = value;
                SetIdent();
            }
        }

        private bool _onlyWithInfo;
        public bool OnlyWithInfo
        {
            get { return _onlyWithInfo; }
            set
            {
                _onlyWithInfo = value;
                SetIdent();
            }
        }

        /// <summary>
        /// Concatenates all settings without separators, and null timestamps and a null unit id add
        /// no text. With no timestamps or unit set and both flags false, Ident is the date period
        /// name, then the event name, then "FalseFalse".
        /// </summary>
        private void SetIdent()
        {
            // Ident muss eindeutig sein
            Ident = TimeStampUtcFrom + (TimeStampUtcTo != null ? TimeStampUtcTo.ToString() : null) + _datePeriod + _logbookEvent + _lastLogbookEntry + _onlyWithInfo + _organisationUnitId;
        }
    }
}
