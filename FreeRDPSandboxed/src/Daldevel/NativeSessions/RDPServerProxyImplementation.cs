/*
 * Implements the server-side callback interface by packing each call's arguments into an object
 * array and passing that array to the injected handler. The interface name, the method name and
 * this method's reflection metadata go with it. Most callbacks run the handler on a thread-pool
 * task and block on its Result, so the caller waits either way. The four cursor callbacks call the
 * handler directly instead. Results come back as object and are cast to the interface's return
 * type, and ref arguments are read back from the same array.
 */
using System.Threading.Tasks;
using Daldevel.Rpc.Proxy;
using System.Reflection;

namespace Daldevel.NativeSessions
{
    public class RDPServerProxyImplementation : IRDPServerProxy
    {
        /// <summary>
        /// Receives every forwarded call; it is set once in the constructor and never replaced.
        /// </summary>
        private readonly IProxyCallbackHandler handler;

        public RDPServerProxyImplementation(IProxyCallbackHandler handler)
        {
            this.handler = handler;
        }

        public void OnDisconnectionCompleted()
        {
            object[] parameters = new object[0];
            // Reflection metadata for this implementing method itself; it goes to the handler
            // together with the name string and the argument array.
            var method = MethodBase.GetCurrentMethod();

            // StartNew followed by .Result makes the call synchronous: the caller blocks until the
            // handler finishes, and an exception thrown by the handler surfaces here wrapped in an
            // AggregateException.
            _ = Task.Factory.StartNew(() => { return (object)this.handler.HandleProxyCallback("IRDPServerProxy", "OnDisconnectionCompleted", parameters, method); }).Result;
        }

        public void OnRegionUpdated(int x, int y, int width, int height)
        {
            object[] parameters = new object[] { x, y, width, height };
            var method = MethodBase.GetCurrentMethod();

            _ = Task.Factory.StartNew(() => { return (object)this.handler.HandleProxyCallback("IRDPServerProxy", "OnRegionUpdated", parameters, method); }).Result;
        }

        public bool OnAuthentication(ref string username, ref string password, ref string domain)
        {
            object[] parameters = new object[] { username, password, domain };
            var method = MethodBase.GetCurrentMethod();

            var result = Task.Factory.StartNew(() => { return (object)this.handler.HandleProxyCallback("IRDPServerProxy", "OnAuthentication", parameters, method); }).Result;

            // The handler receives this same array, so whatever it stored in slots 0 to 2 becomes
            // the caller's new username, password and domain; a slot holding a non-string becomes
            // null through the as cast.
            username = parameters[0] as string;
            password = parameters[1] as string;
            domain = parameters[2] as string;

            // The handler's result must be a boxed bool; null or any other type makes this cast
            // throw.
            return (bool)result;
        }

        public bool OnVerifyCertificate(string certificate)
        {
            object[] parameters = new object[] { certificate };
            var method = MethodBase.GetCurrentMethod();

            return (bool)Task.Factory.StartNew(() => { return (object)this.handler.HandleProxyCallback("IRDPServerProxy", "OnVerifyCertificate", parameters, method); }).Result;
        }

        public void OnDesktopSizeChanged(int width, int height)
        {
            object[] parameters = new object[] { width, height };
            var method = MethodBase.GetCurrentMethod();

            _ = Task.Factory.StartNew(() => { return (object)this.handler.HandleProxyCallback("IRDPServerProxy", "OnDesktopSizeChanged", parameters, method); }).Result;
        }

        public void OnErrorCodeReceived(int code)
        {
            object[] parameters = new object[] { code };
            var method = MethodBase.GetCurrentMethod();

            _ = Task.Factory.StartNew(() => { return (object)this.handler.HandleProxyCallback("IRDPServerProxy", "OnErrorCodeReceived", parameters, method); }).Result;
        }

        public void OnServerClipboard(string text)
        {
            object[] parameters = new object[] { text };
            var method = MethodBase.GetCurrentMethod();

            _ = Task.Factory.StartNew(() => { return (object)this.handler.HandleProxyCallback("IRDPServerProxy", "OnServerClipboard", parameters, method); }).Result;
        }

        public void OnNewCursor(long id, long data, uint x, uint y, uint w, uint h, uint hotX, uint hotY)
        {
			object[] parameters = new object[] { id, data, x, y, w, h, hotX, hotY };
			var method = MethodBase.GetCurrentMethod();

			// Unlike the earlier callbacks, the cursor callbacks call the handler directly on the
			// current thread and start no task.
			this.handler.HandleProxyCallback("IRDPServerProxy", "OnNewCursor", parameters, method);
		}

        public long OnFreeCursor(long id)
        {
            object[] parameters = new object[] { id };
            var method = MethodBase.GetCurrentMethod();

            // The double cast unboxes the handler's result, so it must be a boxed long; a null
            // result throws.
            return (long)(object)this.handler.HandleProxyCallback("IRDPServerProxy", "OnFreeCursor", parameters, method);
        }

        public void OnSetCursor(long id)
        {
            object[] parameters = new object[] { id };
            var method = MethodBase.GetCurrentMethod();

            this.handler.HandleProxyCallback("IRDPServerProxy", "OnSetCursor", parameters, method);
        }

        public void OnDefaultCursor()
        {
            object[] parameters = new object[] { };
            var method = MethodBase.GetCurrentMethod();

            this.handler.HandleProxyCallback("IRDPServerProxy", "OnDefaultCursor", parameters, method);
        }
    }
}
