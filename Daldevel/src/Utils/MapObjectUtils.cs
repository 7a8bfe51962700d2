using System.Linq;
using System.Reflection;

namespace Daldevel.Utils
{
    public static class MapObjectUtils
    {
        /// <summary>
        /// Copies every readable public instance property of source onto the writable property of
        /// the same name and a compatible type on target.
        /// </summary>
        public static void Map(object source, object target)
        {
            if (source == null || target == null)
            {
                return;
            }

            var targetProperties = target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanWrite && p.GetIndexParameters().Length == 0)
                .ToDictionary(p => p.Name);

            foreach (var property in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || property.GetIndexParameters().Length != 0)
                {
                    continue;
                }

                if (targetProperties.TryGetValue(property.Name, out var targetProperty) && targetProperty.PropertyType.IsAssignableFrom(property.PropertyType))
                {
                    targetProperty.SetValue(target, property.GetValue(source));
                }
            }
        }
    }
}
