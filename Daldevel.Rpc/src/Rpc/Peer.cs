/*
 * Shared base for RPC endpoints that both call remote procedures and serve calls from the other
 * side. Outgoing calls come from proxies through HandleProxyCallback, which maps names to IDs in
 * the interfaces registry, sends a CallMessage on the first connection and waits for the matching
 * ResultMessage. Incoming CallMessages reach HandleCallMessage, which finds the target by ID in
 * the callees registry, invokes the method on the thread pool and replies with the serialized
 * result or an error code. Both registries get definitions through GetProxyInterface, which asks
 * the subclass's ResolveProxyInterface when a name is not yet known.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Daldevel.Rpc.Enums;
using Daldevel.Rpc.Messages;
using Daldevel.Rpc.Misc;
using Daldevel.Rpc.Proxy;
using Daldevel.Rpc.Serialization;
using Daldevel.Rpc.Structures;
using Daldevel.Rpc.Transport;
using Daldevel.Rpc.Utils;

namespace Daldevel.Rpc.Rpc
{
    public abstract class Peer : IProxyCallbackHandler, ICalleeManager
    {
        #region Fields / Properties

        /// <summary>
        /// Definitions known to this peer, used to turn interface and procedure names into IDs for
        /// outgoing calls.
        /// </summary>
        internal readonly InterfaceCollection interfaces = new InterfaceCollection();

        /// <summary>
        /// Local objects registered with RegisterCallee, indexed by interface ID for incoming
        /// calls.
        /// </summary>
        private readonly CalleeCollection callees = new CalleeCollection();

        /// <summary>
        /// Duplex by default; InstanciateProxy refuses to run in any other mode.
        /// </summary>
        internal ConnectionMode ConnectionMode { get; set; } = ConnectionMode.Duplex;

        private IArgumentSerializer ArgumentSerializer { get; }

        #endregion

        public event ErrorEventHandler OnError;

        protected Peer(IArgumentSerializer argumentSerializer)
        {
            this.ArgumentSerializer = argumentSerializer;
        }

        public abstract void Close();

        /// <summary>
        /// Each path ends in one ResultMessage carrying the request's CallID and IDs so the caller
        /// can match the reply; validation errors, invocation failures and success all go through
        /// the single send at the end.
        /// </summary>
        internal async void HandleCallMessage(BaseConnection connection, CallMessage message)
        {
            ResultMessage resultMessage = null;

            if (!this.callees.HasInterface(message.InterfaceID))
            {
                resultMessage = new ResultMessage(message.CallID, message.InterfaceID, message.ProcedureID,
                    Error.InvalidInterface);
            }

            else if (!this.callees.HasProcedure(message.InterfaceID, message.ProcedureID))
            {
                resultMessage = new ResultMessage(message.CallID, message.InterfaceID, message.ProcedureID,
                    Error.InvalidProcedure);
            }

            // Runs even after a validation error has been recorded; in those cases the lookup
            // fails and the recorded error message is kept.
            if (this.callees.TryGetProcedure(message.InterfaceID, message.ProcedureID,
                out TargetedInterface targetedInterface, out Structures.Procedure procedure))
            {
                try
                {
                    // The same array receives the deserialized arguments, is passed to Invoke and
                    // then to SerializeCallOut, so values the method writes into ref or out
                    // parameters can travel back with the result.
                    object[] parameters =
                        new object[procedure.MethodInfo.GetParameters().Length];

                    this.ArgumentSerializer.DeserializeCallIn(procedure.MethodInfo, message.Input, parameters);

                    // The reflective call runs on the thread pool and is awaited, so the callee
                    // does not run inline in the message handler.
                    Task<object> resultTask = Task.Run(() =>
                    {
                        return procedure.MethodInfo
                    .Invoke(targetedInterface.Target, parameters);
                    });

                    object result = await resultTask;

                    byte[] serializedParams = this.ArgumentSerializer.SerializeCallOut(procedure.MethodInfo, result, parameters);

                    resultMessage = new ResultMessage(message.CallID, message.InterfaceID, message.ProcedureID,
                        serializedParams);
                }
                catch (Exception e)
                {
                    // Invoke wraps exceptions from the target in a TargetInvocationException, so
                    // the whole inner chain is written out; the text goes to OnError, while the
                    // caller only receives InvocationFailed.
                    StringBuilder sb = new StringBuilder();

                    sb.AppendLine("Message: " + e.Message + "\nStack: " + e.StackTrace);

                    for (Exception inner = e.InnerException; inner != null; inner = inner.InnerException)
                    {
                        sb.AppendLine("========== INNER EXCEPTION ==========");
                        sb.AppendLine("Message: " + inner.Message + "\nStack: " + inner.StackTrace);
                    }

                    this.HandleError(sb.ToString());
                    resultMessage = new ResultMessage(message.CallID, message.InterfaceID, message.ProcedureID,
                        Error.InvocationFailed);
                }
            }

            if (resultMessage == null)
            {
                resultMessage =
                    new ResultMessage(message.CallID, message.InterfaceID, message.ProcedureID, Error.None);
            }

            try
            {
                connection.Send(resultMessage);
            }
            catch (Exception e)
            {
                // The method is async void, so a failed send is logged here instead of being
                // thrown where no caller could catch it.
                Logger.Error($"Result of call {message.CallID} could not be sent: {e.Message}");
            }
        }

        internal abstract BaseConnection[] GetConnections();

        /// <summary>
        /// Returns a definition already known by name; otherwise it asks the subclass, builds a
        /// local definition from the type and fills it from the resolved one. Set stores it under
        /// its existing ID instead of assigning a new one as Add would. Returns null when the
        /// subclass resolves nothing.
        /// </summary>
        private Interface GetProxyInterface(Type type, bool implemented)
        {
            if (this.interfaces.TryGetInterface(Interface.GetInterfaceName(type), out Interface @interface))
            {
                return @interface;
            }

            Interface remoteInterface = this.ResolveProxyInterface(type, implemented);

            if (remoteInterface == null)
            {
                return null;
            }

            @interface = Interface.CreateDefinition(type);
            @interface.LoadFromResponse(remoteInterface);

            this.interfaces.Set(@interface);

            return @interface;
        }

        internal abstract Interface ResolveProxyInterface(Type type, bool implemented);

        protected void HandleError(string message)
        {
            this.OnError?.Invoke(this, message);
        }

        /// <summary>
        /// A missing connection, an unknown procedure, a failed wait, a remote error or a
        /// cancellation each raises OnError and returns the default value of the method's return
        /// type instead of throwing.
        /// </summary>
        object IProxyCallbackHandler.HandleProxyCallback(string interfaceName, string procedureName,
            object[] parameters, MethodBase methodBase)
        {
            MethodInfo methodInfo = methodBase as MethodInfo;

            // Only the first connection is used, so with several clients a call goes to whichever
            // one the listener lists first.
            BaseConnection connection = this.GetConnections().FirstOrDefault();

            if (connection == null)
            {
                this.HandleError($"Procedure {interfaceName}.{procedureName} could not be executed because the connection is either not opened yet or has been closed");
                return methodInfo.ReturnType.GetDefault();
            }

            if (this.interfaces.TryGetProcedureIDs(interfaceName, procedureName, methodInfo,
                out ushort interfaceID, out ushort procedureID))
            {
                CallMessage callMessage = new CallMessage(interfaceID, procedureID,
                    this.ArgumentSerializer.SerializeCallIn(methodInfo, parameters));

                // The interceptor is registered before the message is sent, so a reply that
                // arrives right away still finds it.
                BaseConnection.MessageInterceptor<ResultMessage> resultMessageInterceptor =
                    connection.InterceptResultMessage(callMessage.CallID);

                connection.Send(callMessage);

                // If the interceptor or its Result is null at this point, the call falls through
                // to the cancelled report below.
                if (resultMessageInterceptor?.Result != null)
                {
                    if (!resultMessageInterceptor.Wait(1000000))
                    {
                        this.HandleError($"Procedure {interfaceName}.{procedureName} did not return properly");
                        return methodInfo.ReturnType.GetDefault();
                    }

                    if (resultMessageInterceptor.Result.Flags.HasFlag(HeaderFlags.Failure))
                    {
                        this.HandleError(
                            $"Procedure {interfaceName}.{procedureName} received an error \"{(Error)((ushort)resultMessageInterceptor.Result.Flags & 0xFF)}\" from remote peer");
                        return methodInfo.ReturnType.GetDefault();
                    }

                    return this.ArgumentSerializer.DeserializeCallOut(methodInfo,
                        resultMessageInterceptor.Result.Output, parameters);
                }

                this.HandleError($"Procedure {interfaceName}.{procedureName} was cancelled");
                return methodInfo.ReturnType.GetDefault();
            }

            this.HandleError($"Procedure {interfaceName}.{procedureName} could not be found");
            return methodInfo.ReturnType.GetDefault();
        }

        private void ResolveInterface(Type type)
        {
            this.GetProxyInterface(type, false);
        }

        #region API

        public delegate void ConnectionEventHandler(Peer client);

        public delegate void ErrorEventHandler(Peer client, string message);

        /// <summary>
        /// For an interface type, it reuses a loaded generated assembly that contains a type named
        /// by the full name plus Impl, or generates one, then constructs that type through a
        /// constructor taking this peer's concrete type. A class type is built through a public or
        /// non-public constructor taking the peer. Either way the definition is resolved first so
        /// that later calls can map names to IDs.
        /// </summary>
        public T InstanciateProxy<T>()
        {
            if (this.ConnectionMode != ConnectionMode.Duplex)
            {
                throw new InvalidOperationException();
            }

            Type ktype = typeof(T);

            if (ktype.IsInterface)
            {
                Assembly generatedAssembly =
                    AppDomain.CurrentDomain.GetAssemblies()
                            .FirstOrDefault(a => a.FullName.Contains(ProxyGenerator.GeneratedAssemblyName) && a.GetType(ktype.FullName + "Impl") != null);

                if (generatedAssembly == null)
                {
                    ProxyGenerator pg = new ProxyGenerator();
                    generatedAssembly = pg.GetProxyAssembly(ktype);

                    if (generatedAssembly == null)
                    {
                        Console.WriteLine(pg.LastError);
                        // A generation failure prints the generator's error and yields default(T)
                        // instead of throwing.
                        return default(T);
                    }
                }

                Type generatedType = generatedAssembly.GetType(ktype.FullName + "Impl");

                this.ResolveInterface(generatedType);

                return (T)generatedType.GetConstructor(new[] { this.GetType() })
                           ?.Invoke(new object[] { this });
            }
            else
            {
                this.ResolveInterface(ktype);

                return (T)Activator.CreateInstance(
                    typeof(T),
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null,
                    new object[] { this },
                    null);
            }
        }

        /// <summary>
        /// Stores the callee under the ID resolved for its runtime type, with implemented set to
        /// true; an earlier callee with the same ID is replaced.
        /// </summary>
        public void RegisterCallee(object callee)
        {
            Interface @interface = this.GetProxyInterface(callee.GetType(), true);
            this.callees.Set(@interface, callee);
        }
        #endregion
    }
}
