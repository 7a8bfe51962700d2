/*
 * Filter object for one notify trigger type; its setter keeps Ident equal to that type's name.
 */
using PsrApi.Data.Enums;

namespace PsrApi.Data
{
    public class PsrListFilterObjectTriggerType : PsrListFilterObject
    {
        private PsrNotifyTriggerType _triggerType;
        public PsrNotifyTriggerType TriggerType
        {
            get { return _triggerType; }
            set { _triggerType = value; Ident = _triggerType.ToString(); }
        }    
    }
}
