using System;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// One kind held by a data entry: its type, its sub type (an add-on ID for add-on kinds) and
    /// the kind's own stored data (add-on parameters as XML).
    /// </summary>
    [Serializable]
    public class DataEntryConnectionTypeInfo
    {
        public DataEntryConnectionTypeInfo()
            : this(DataEntryConnectionType.Generic, string.Empty)
        {
        }

        public DataEntryConnectionTypeInfo(DataEntryConnectionType dataEntryConnectionType, string subConnectionType)
        {
            DataEntryConnectionType = dataEntryConnectionType;
            SubConnectionType = subConnectionType ?? string.Empty;
            Data = string.Empty;
        }

        public string Data { get; set; }

        public DataEntryConnectionType DataEntryConnectionType { get; set; }

        public string SubConnectionType { get; set; }
    }
}
