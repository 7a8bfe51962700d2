/*
 * Filter object for one notify trigger reason; its setter keeps Ident equal to the reason's name.
 */
using PsrApi.Data.Enums;

namespace PsrApi.Data
{
    public class PsrListFilterObjectTrigger : PsrListFilterObject
    {
        private PsrNotifyTriggerReasons _trigger;
        public PsrNotifyTriggerReasons Trigger
        {
            get { return _trigger; }
            set { _trigger = value; Ident = _trigger.ToString(); }
        }
    }
}
