/*
 * Frames, sends and receives RPC messages over a byte transport that subclasses supply through
 * Send, StartConnection and StopConnection. Each outgoing message is serialized with a four-byte
 * total length at its front. Incoming packets from the subclass receive loop pass through
 * HandleDataReceived, ReadMessage and HandleMessage. Waiters register a MessageInterceptor under a
 * lock shared with HandleMessage, so a matching result, register or handshake reply completes that
 * waiter instead of reaching OnMessage. Start must run before anything waits on a reply, because
 * only the receive loop completes interceptors, and an interceptor must be registered before its
 * request is sent.
 */
using Daldevel.Rpc.Enums;
using Daldevel.Rpc.Messages;
using Daldevel.Rpc.Serialization;
using Daldevel.Rpc.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Daldevel.Rpc.Transport
{
    internal abstract class BaseConnection
    {
        public delegate void MessageEventHandler(BaseConnection connection, Message message);

        public delegate void ConnectionEventHandler(BaseConnection connection);

        /// <summary>
        /// Wraps a TaskCompletionSource so one thread can block until another thread supplies the
        /// matching message. A null result means the connection stopped before any reply came.
        /// </summary>
        public class MessageInterceptor<T> where T : Message
        {
            readonly TaskCompletionSource<T> tcs = new TaskCompletionSource<T>();
            /// <summary>
            /// Blocks until SetResult has run, so read it only after Wait or WaitAsync returned
            /// true.
            /// </summary>
            public T Result { get { return tcs.Task.Result; } }

            /// <summary>
            /// The timeout is in milliseconds, so the default of 1000000 is about 16.7 minutes.
            /// Returns false when it runs out.
            /// </summary>
            public bool Wait(int timeout = 1000000)
            {
                return tcs.Task.Wait(timeout);
            }

            /// <summary>
            /// Runs the blocking wait on a thread-pool thread so an async caller's thread is not
            /// held.
            /// </summary>
            public async Task<bool> WaitAsync(int timeout = 1000000)
            {
                return await Task.Run(() => tcs.Task.Wait(timeout));
            }            

            /// <summary>
            /// A second completion throws, so each caller drops the interceptor from its table when
            /// it completes it.
            /// </summary>
            internal void SetResult(T result)
            {
                tcs.SetResult(result);
            }
        }

        public event MessageEventHandler OnMessage;

        public event ConnectionEventHandler OnDisconnection;

        public abstract bool Connected { get; }

        protected abstract void Send(byte[] data, int offset, int length);

        protected abstract void StartConnection();

        protected abstract void StopConnection();

        readonly object interceptorLock = new object();
        /// <summary>
        /// Pending result waiters, keyed by call ID. A second waiter for the same ID makes
        /// Dictionary.Add throw.
        /// </summary>
        readonly Dictionary<ushort, MessageInterceptor<ResultMessage>> resultInterceptors = new Dictionary<ushort, MessageInterceptor<ResultMessage>>();
        /// <summary>
        /// Pending register waiters, keyed by interface name. HandleMessage matches only the first
        /// interface in a register message.
        /// </summary>
        readonly Dictionary<string, MessageInterceptor<RegisterMessage>> registerInterceptors = new Dictionary<string, MessageInterceptor<RegisterMessage>>();
        /// <summary>
        /// Single handshake slot; each InterceptHandshakeMessage call replaces it.
        /// </summary>
        MessageInterceptor<HandshakeMessage> handshakeInterceptor;

        public bool DoClientHandshake()
        {
            // Registered before sending, so a reply that arrives at once still finds its waiter.
            var intercept = InterceptHandshakeMessage();

            var handshake = new HandshakeMessage()
            {
                VersionMajor = 1,
                RoleFlags = RoleFlags.Caller | RoleFlags.Callee
            };

            Send(handshake);

            // A null result means Stop completed the waiter, so a dropped connection also counts
            // as a failed handshake.
            if (!intercept.Wait() || intercept.Result == null)
            {
                Logger.Error("Handshake failed");
                return false;
            }

            return true;
        }

        public bool DoServerHandshake()
        {
            var intercept = InterceptHandshakeMessage();

            // The server answers only after the client's handshake has arrived. Its reply carries
            // the Response flag.
            if (!intercept.Wait() || intercept.Result == null)
            {
                Logger.Error("Handshake failed");
                return false;
            }

            var handshake = new HandshakeMessage()
            {
                VersionMajor = 1,
                RoleFlags = RoleFlags.Caller | RoleFlags.Callee
            };

            handshake.Flags |= HeaderFlags.Response;

            Send(handshake);
            return true;
        }

        public void HandleConnectionLost(Exception ex = null)
        {
            // Errors from this first Stop are ignored so that HandleDisconnection, which stops
            // again and raises OnDisconnection, still runs.
            try
            {
                Stop();
            }
            catch
            {
            }
            finally
            {
                HandleDisconnection();
            }
        }

        /// <summary>
        /// The array is the receive loop's whole buffer, which can be longer than the packet just
        /// read. Bytes after the packet are left over from earlier packets.
        /// </summary>
        protected void HandleDataReceived(byte[] data)
        {
            using(var packetStream = new MemoryStream(data))
            {
                var msg = ReadMessage(new CustomBinaryReader(packetStream));
                HandleMessage(msg as Message);
            }
        }

        protected void HandleDisconnection()
        {
            Stop();

            OnDisconnection?.Invoke(this);
        }

        public MessageInterceptor<ResultMessage> InterceptResultMessage(ushort callID)
        {
            // Returns null when not connected, so no waiter is left that no receive loop could
            // complete.
            if (!Connected)
            {
                return null;
            }

            lock (interceptorLock)
            {
                var interceptor = new MessageInterceptor<ResultMessage>();
                resultInterceptors.Add(callID, interceptor);
                return interceptor;
            }
        }

        public MessageInterceptor<RegisterMessage> InterceptRegisterMessage(String interfaceName)
        {
            if (!Connected)
            {
                return null;
            }

            lock (interceptorLock)
            {
                var interceptor = new MessageInterceptor<RegisterMessage>();
                registerInterceptors.Add(interfaceName, interceptor);
                return interceptor;
            }
        }

        public MessageInterceptor<HandshakeMessage> InterceptHandshakeMessage()
        {
            if (!Connected)
            {
                return null;
            }

            lock (interceptorLock)
            {
                return handshakeInterceptor = new MessageInterceptor<HandshakeMessage>();
            }
        }

        public void Start()
        {
            StartConnection();
        }

        public void Stop()
        {
            StopConnection();

            // Completing every waiter with null lets blocked callers see the stop at once rather
            // than wait out their timeout. The tables are then cleared so later messages find no
            // stale entry.
            lock (interceptorLock)
            {
                foreach (var intercept in resultInterceptors.Values)
                {
                    intercept.SetResult(null);
                }

                foreach (var intercept in registerInterceptors.Values)
                {
                    intercept.SetResult(null);
                }

                handshakeInterceptor?.SetResult(null);

                resultInterceptors.Clear();
                registerInterceptors.Clear();
                handshakeInterceptor = null;
            }
        }

        public void Send(Message message)
        {
            if (message == null)
            {
                return;
            }

            Logger.Trace($"Sending {message}");
            byte[] data;
            using(var packetStream = new MemoryStream())
            {
                var writer = new CustomBinaryWriter(packetStream);
                message.Serialize(writer);
                writer.EndAllLengthPrefixes();
                data = packetStream.ToArray();
            }

            // The first four bytes of the serialized message are overwritten with its total byte
            // count, the prefix included, in BitConverter's machine byte order, which is how the
            // receive loops read it back. For example, a 24-byte message starts with 24.
            var lengthPrefix = BitConverter.GetBytes((uint)data.Length);
            for(int i = 0; i < 4; i++)
            {
                data[i] = lengthPrefix[i];
            }

            Send(data, 0, data.Length);
        }

        /// <summary>
        /// Gives a message to its waiter, if one exists, and otherwise raises OnMessage. The lock
        /// keeps this match from racing with new interceptors and with Stop.
        /// </summary>
        private void HandleMessage(Message message)
        {
            Logger.Trace($"Received {message}");
            lock (interceptorLock)
            {
                switch (message)
                {
                    case ResultMessage result:
                        if (resultInterceptors.TryGetValue(result.CallID, out var resultInterceptor))
                        {
                            // Removed before completing, so the same call ID can be awaited again
                            // and a duplicate reply finds no waiter.
                            resultInterceptors.Remove(result.CallID);
                            resultInterceptor.SetResult(result);
                            return;
                        }
                        else
                        {
                            // After this log the result still falls through to OnMessage.
                            Logger.Error($"Received a result for a call with no interceptor (callID = {result.CallID})");
                        }
                        break;
                    case RegisterMessage register:
                        if (registerInterceptors.TryGetValue(register.Interfaces[0].Name, out var registerInterceptor))
                        {
                            registerInterceptors.Remove(register.Interfaces[0].Name);
                            registerInterceptor.SetResult(register);
                            return;
                        }
                        break;
                    case HandshakeMessage handshake:
                        if (handshakeInterceptor != null)
                        {
                            handshakeInterceptor.SetResult(handshake);
                            // Cleared so that a later handshake message goes to OnMessage.
                            handshakeInterceptor = null;
                            return;
                        }
                        break;
                }
            }

            // Also reached with null when ReadMessage did not recognize the message type.
            OnMessage?.Invoke(this, message);
        }

        /// <summary>
        /// Peeks at the header to pick the message class, then rewinds so that Deserialize reads
        /// the packet from its start, header included.
        /// </summary>
        private static ISerializable ReadMessage(CustomBinaryReader reader)
        {
            long position = reader.BaseStream.Position;
            // The header read here is a four-byte total length, a type byte, one more byte and a
            // two-byte field; only the length and the type are used.
            uint length = reader.ReadUInt32();
            byte type = reader.ReadByte();

            reader.ReadByte();
            reader.ReadUInt16();

            reader.BaseStream.Seek(position, SeekOrigin.Begin);            

            var message = ((MessageType)type).CreateInstance();
            if (message == null)
            {
                // Skips the whole packet. The stream is back at the packet's start, so moving by
                // the total length lands just past it, for example 20 bytes for a 20-byte packet.
                reader.BaseStream.Seek(length, SeekOrigin.Current);
                return null;
            }

            message.Deserialize(reader);
            return message;
        }
    }
}
