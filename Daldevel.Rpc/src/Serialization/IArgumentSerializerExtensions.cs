/*
 * Turns method calls into byte payloads and back, using a per-value IArgumentSerializer driven by
 * the method's reflected parameter list. The call-in pair handles the inbound direction: every
 * parameter except out parameters is written in order, with by-ref types reduced to their element
 * type. The call-out pair handles the reply: the return value first, then each ref or out
 * parameter in order. Both sides of a pair walk the same parameter list, so the reader consumes
 * values in exactly the order the writer produced them.
 */
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Daldevel.Rpc.Utils;

namespace Daldevel.Rpc.Serialization
{
    internal static class IArgumentSerializerExtensions
    {
        public static byte[] SerializeCallIn(this IArgumentSerializer serializer, MethodInfo method, object[] parameters)
        {
            using (var stream = new MemoryStream())
            {
                var methodParameters = method.GetParameters();

                for (var i = 0; i < methodParameters.Length; i++)
                {
                    var parameter = methodParameters[i];

                    // Out parameters carry no value into the call, so they are skipped here and
                    // filled only through the reply.
                    if (parameter.IsOut)
                    {
                        continue;
                    }

                    var type = parameter.ParameterType;

                    // In reflection a ref parameter's type is T&, and the serializer needs the
                    // element type T.
                    if (parameter.ParameterType.IsByRef)
                    {
                        type = type.GetElementType();
                    }

                    // parameters is indexed by parameter position, so it must hold one slot for
                    // every parameter, including the out parameters that are skipped.
                    serializer.Serialize(parameters[i], type, stream);
                }

                return stream.ToArray();
            }
        }

        public static void DeserializeCallIn(this IArgumentSerializer serializer, MethodInfo method, byte[] data, object[] parameters)
        {
            using (var stream = new MemoryStream(data))
            {
                var methodParameters = method.GetParameters();

                for (var i = 0; i < methodParameters.Length; i++)
                {
                    var parameter = methodParameters[i];

                    if (parameter.IsOut)
                    {
                        continue;
                    }

                    var type = parameter.ParameterType;

                    if (parameter.ParameterType.IsByRef)
                    {
                        type = type.GetElementType();
                    }

                    // Slots for out parameters are left untouched for the invoked method to
                    // assign.
                    parameters[i] = serializer.Deserialize(type, stream);
                }
            }
        }

        public static byte[] SerializeCallOut(this IArgumentSerializer serializer, MethodInfo method, object result, object[] parameters)
        {
            using (var stream = new MemoryStream())
            {
                var methodParameters = method.GetParameters();

                var returnType = method.ReturnType;

                // A returned Task is waited on here, which blocks. For Task<T>, its Result is
                // serialized as type T. A plain Task serializes as void, which writes no bytes.
                if (typeof(Task).IsAssignableFrom(method.ReturnType))
                {
                    if (method.ReturnType.IsGenericType)
                    {
                        // dynamic reads Result without knowing T at compile time, and reading it
                        // blocks until the task finishes.
                        result = ((dynamic)result).Result;
                        returnType = method.ReturnType.GetGenericArguments()[0];
                    }
                    else
                    {
                        ((Task)result).Wait();
                        result = null;
                        returnType = typeof(void);
                    }
                }

                serializer.Serialize(result, returnType, stream);

                // Only include out / ref parameters.

                for (var i = 0; i < methodParameters.Length; i++)
                {
                    var parameter = methodParameters[i];

                    // IsByRef is true for both ref and out parameters, so both are sent back after
                    // the return value.
                    if (parameter.ParameterType.IsByRef)
                    {
                        serializer.Serialize(parameters[i], parameter.ParameterType.GetElementType(), stream);
                    }
                }

                return stream.ToArray();
            }
        }

        public static object DeserializeCallOut(this IArgumentSerializer serializer, MethodInfo method, byte[] data, object[] parameters)
        {
            using (var stream = new MemoryStream(data))
            {
                var methodParameters = method.GetParameters();

                // The result is read using the declared return type. For a void method,
                // MsgPackArgumentSerializer reads no bytes and returns null.
                var result = serializer.Deserialize(method.ReturnType, stream);

                for (var i = 0; i < methodParameters.Length; i++)
                {
                    var parameter = methodParameters[i];

                    // Only ref and out slots are overwritten, and every other entry in parameters
                    // keeps the caller's value.
                    if (parameter.ParameterType.IsByRef)
                    {
                        var type = parameter.ParameterType;

                        if (parameter.ParameterType.IsByRef)
                        {
                            type = type.GetElementType();
                        }

                        parameters[i] = serializer.Deserialize(type, stream);
                    }
                }

                return result;
            }
        }
    }
}
