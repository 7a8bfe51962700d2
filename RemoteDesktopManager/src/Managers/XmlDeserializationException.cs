using System;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Raised by SerializationManager when a text is not the XML of the type asked for.
    /// </summary>
    public class XmlDeserializationException : Exception
    {
        public XmlDeserializationException(Type type, Exception innerException)
            : base("Unable to read the XML as " + type.Name + ": " + innerException.Message, innerException)
        {
        }
    }
}
