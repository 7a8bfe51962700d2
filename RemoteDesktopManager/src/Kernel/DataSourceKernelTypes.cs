using System;
using System.Net;
using System.Threading;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Turns off, for as long as it lives, the second try a database data source makes when its
    /// connection drops: a check that must answer at once sees the first failure.
    /// </summary>
    public sealed class ResilientDatabaseConnectionHandlingDisabler : IDisposable
    {
        private static int count;
        private bool disposed;

        public ResilientDatabaseConnectionHandlingDisabler()
        {
            Interlocked.Increment(ref count);
        }

        public static bool IsDisabled => Volatile.Read(ref count) > 0;

        public void Dispose()
        {
            if (!disposed)
            {
                disposed = true;
                Interlocked.Decrement(ref count);
            }
        }
    }

    /// <summary>A change made to an entry while its data source was offline, to be sent when it is back.</summary>
    [Serializable]
    public class OfflineChange
    {
        public Guid ConnectionID { get; set; }

        public OfflineAction Action { get; set; }

        /// <summary>The entry as it was saved offline, serialized.</summary>
        public string Data { get; set; }

        public DateTime Date { get; set; } = DateTime.Now;
    }

    /// <summary>How to find out whether a host answers.</summary>
    public class IsOnlineParameter
    {
        public string Host { get; set; }

        public int Port { get; set; }

        public PingConnectionMethod Method { get; set; } = PingConnectionMethod.ICMP;

        public int PacketCount { get; set; } = 1;

        public int Timeout { get; set; } = 1000;
    }

    /// <summary>The answer to a web request made only if the resource changed since a date.</summary>
    public class ModifiedSinceResponse
    {
        public HttpStatusCode StatusCode { get; set; }

        public DateTime LastModified { get; set; }

        public byte[] ByteArray { get; set; }
    }

    /// <summary>Thrown when the data source cannot be reached and the program should go on offline.</summary>
    public class GoOfflineException : Exception
    {
        public GoOfflineException(string message, bool disablePrompt = false, Exception innerException = null)
            : base(message, innerException)
        {
            DisablePrompt = disablePrompt;
        }

        /// <summary>Go offline without asking the user.</summary>
        public bool DisablePrompt { get; }
    }

    /// <summary>A failure to reach a server that may be worked around by going offline.</summary>
    public class TryGoOfflineException : Exception
    {
        public TryGoOfflineException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }

    /// <summary>Thrown when there is no internet connection.</summary>
    public class NoInternetException : Exception
    {
        public NoInternetException(string message = null, Exception innerException = null)
            : base(message ?? "No internet connection.", innerException)
        {
        }
    }

    /// <summary>Thrown when signing in to a vendor server data source fails.</summary>
    public class RDMSLoginException : Exception
    {
        public RDMSLoginException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }

    /// <summary>What an entry exported with its security keeps of it.</summary>
    public enum SerializationMode
    {
        Default,
        WithSecurityGroup
    }

    /// <summary>Whether an entry may be kept in the offline copy; Default follows its folder and data source.</summary>
    public enum AllowOffline
    {
        Default,
        Allowed,
        Disallowed
    }

    /// <summary>A data source reached through an account on a cloud service.</summary>
    public interface ICloudDataSource
    {
        bool IsLogged { get; }

        bool RequiresCloudAuthentication { get; }

        string Server { get; }

        string UserName { get; }

        void Login();

        void Logoff(bool resetCredentials = true, bool applicationClosing = false);
    }
}
