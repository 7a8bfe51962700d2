/*
 * Small reflection and array helpers. Each array helper returns a new array and leaves its inputs
 * unchanged.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Daldevel.Rpc.Utils
{
    internal static class Extensions
    {
        const BindingFlags INSTANCE_BINDING_FLAGS = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        const BindingFlags STATSIC_BINDING_FLAGS = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static;

        public static Type[] GetParameterTypes(this MethodInfo methodInfo)
        {
            return methodInfo.GetParameters().Select(p => p.ParameterType).ToArray();
        }

        /// <summary>
        /// Returns the boxed zero value of a value type, for example 0 for int, and null for
        /// reference types and void.
        /// </summary>
        public static object GetDefault(this Type type)
        {
            if (type != typeof(void) && type.GetTypeInfo().IsValueType)
            {
                return Activator.CreateInstance(type);
            }

            return null;
        }

        /// <summary>
        /// Array.Copy throws if start and length run past the end of the source array.
        /// </summary>
        public static T[] SubArray<T>(this T[] array, int start, int length)
        {
            T[] output = new T[length];
            Array.Copy(array, start, output, 0, length);
            return output;
        }

        /// <summary>
        /// Takes everything from start onward: on a five-element array, start 2 gives the last
        /// three elements.
        /// </summary>
        public static T[] SubArray<T>(this T[] array, int start)
        {
            return array.SubArray(start, array.Length - start);
        }

        /// <summary>
        /// Copies both arrays into a new one, items of the first array first: [1, 2] joined with
        /// [3] gives [1, 2, 3].
        /// </summary>
        public static T[] Join<T>(this T[] array, T[] other)
        {
            T[] result = new T[array.Length + other.Length];
            Array.Copy(array, result, array.Length);
            Array.Copy(other, 0, result, array.Length, other.Length);
            return result;
        }

        public static T[] Join<T>(this T value, T[] other)
        {
            return new T[] { value }.Join(other);
        }

        public static T[] Join<T>(this T[] value, T other)
        {
            return value.Join(new T[] { other });
        }

        /// <summary>
        /// Two single values give a two-element array.
        /// </summary>
        public static T[] Join<T>(this T value, T other)
        {
            return new T[] { value, other };
        }
    }
}
