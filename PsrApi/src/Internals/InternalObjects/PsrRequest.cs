/*
 * Wraps one value of any type. The maintenance subclass adds nothing beyond being a distinct type.
 */
namespace PsrApi.Internals.InternalObjects
{
    internal class PsrRequest<T>
    {
        public T Value { get; set; }

        internal PsrRequest(T value)
        {
            Value = value;
        }
    }

    internal class PsrMaintenanceRequest<T> : PsrRequest<T>
    {
        internal PsrMaintenanceRequest(T value) : base(value)
        {
        }
    }
}
