using System.Collections.Generic;
using System.Linq;

namespace Daldevel.Utils
{
    public static class EnumerableExtensions
    {
        public static bool IsEmpty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }
    }
}
