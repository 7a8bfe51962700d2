/*
 * Creates an instance of T through its parameterless constructor, public or not, and reports
 * failure as false with the default value instead of throwing.
 */
using System;

namespace Daldevel.Rpc.Helpers
{
    internal static class TypeHelper
    {
        public static bool TryCreateInstance<T>(out T result)
        {
            try
            {
                result = (T)Activator.CreateInstance(typeof(T), true);
                return true;
            }
            catch (Exception)
            {
                result = default(T);
                return false;
            }
        }
    }
}
