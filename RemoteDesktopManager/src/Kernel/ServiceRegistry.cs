using System;
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// The services the program registers at its start. The kernel facades (UIService,
    /// ActionService, ...) hand every call on to the implementation registered here for their
    /// interface.
    /// </summary>
    public static class ServiceRegistry
    {
        private static readonly object SyncRoot = new object();
        private static readonly Dictionary<Type, object> Services = new Dictionary<Type, object>();

        /// <summary>
        /// Registers (or replaces) the implementation of <typeparamref name="T"/>.
        /// </summary>
        public static void Register<T>(T service) where T : class
        {
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }

            lock (SyncRoot)
            {
                Services[typeof(T)] = service;
            }
        }

        public static bool IsRegistered<T>() where T : class
        {
            lock (SyncRoot)
            {
                return Services.ContainsKey(typeof(T));
            }
        }

        /// <summary>
        /// The registered implementation of <typeparamref name="T"/>; a service that was never
        /// registered is a start-up fault and throws.
        /// </summary>
        public static T Get<T>() where T : class
        {
            lock (SyncRoot)
            {
                if (Services.TryGetValue(typeof(T), out object service))
                {
                    return (T)service;
                }
            }

            throw new InvalidOperationException($"No implementation of {typeof(T).Name} is registered.");
        }

        /// <summary>
        /// The registered implementation of <typeparamref name="T"/>, or null.
        /// </summary>
        public static T Find<T>() where T : class
        {
            lock (SyncRoot)
            {
                return Services.TryGetValue(typeof(T), out object service) ? (T)service : null;
            }
        }
    }
}
