/*
 * Keeps interface definitions in an array indexed by interface ID, so a lookup by ID is a bounds
 * check plus a null check, and slots between IDs can stay null. Add assigns a fresh ID and
 * renumbers procedures, while Set and SetRange store items under the ID they already carry. Name
 * lookups scan the whole array. Procedure IDs are positions in an interface's Procedures array,
 * and TryGetProcedureIDs maps a name plus parameter types back to that pair of IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Daldevel.Rpc.Structures;
using Daldevel.Rpc.Utils;
using Interface = Daldevel.Rpc.Structures.Interface;

namespace Daldevel.Rpc.Misc
{
    internal class InterfaceCollection<T> where T : class, IInterfaceProvider
    {
        /// <summary>
        /// Starts empty and is grown only by EnsureRoomForID; it never shrinks.
        /// </summary>
        private T[] interfaces = new T[0];

        public bool HasInterface(ushort interfaceID)
        {
            return interfaceID < this.interfaces.Length && this.interfaces[interfaceID] != null;
        }

        public bool HasProcedure(ushort interfaceID, ushort procedureID)
        {
            return this.HasInterface(interfaceID) && procedureID < this.interfaces[interfaceID].GetInterface().Procedures.Length;
        }

        public bool TryGetInterface(string name, out T @interface)
        {
            @interface = this.GetInterface(name);
            return @interface != null;
        }

        public bool TryGetProcedure(ushort interfaceID, ushort procedureID, out T @interface, out Procedure procedure)
        {
            if (this.HasProcedure(interfaceID, procedureID))
            {
                @interface = this.interfaces[interfaceID];
                procedure = @interface.GetInterface().Procedures[procedureID];
                return true;
            }

            @interface = null;
            procedure = null;
            return false;
        }

        public bool TryGetProcedureIDs(string interfaceName, string procedureName, MethodInfo methodInfo, out ushort interfaceID, out ushort procedureID)
        {
            // Both outputs are zero on failure, except that interfaceID keeps the found
            // interface's ID when only the procedure is missing.
            interfaceID = procedureID = 0;

            if (this.TryGetInterface(interfaceName, out T @interface))
            {
                interfaceID = @interface.GetInterface().ID;

                for (int i = 0; i < @interface.GetInterface().Procedures.Length; i++)
                {
                    Procedure procedure = @interface.GetInterface().Procedures[i];

                    if (procedure.Name == procedureName)
                    {
                        // compare parameter types
                        var paramTypes = methodInfo.GetParameterTypes();

                        // Matching parameter types as well as the name selects the right overload;
                        // the first procedure whose types match in order wins.
                        if (procedure.MethodInfo.GetParameterTypes().SequenceEqual(paramTypes))
                        {
                            procedureID = (ushort)i;

                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public void Set(T @interface)
        {
            // Overwrites whatever was stored at that ID, so a later item with the same ID replaces
            // an earlier one.
            this.EnsureRoomForID(@interface.GetInterface().ID);
            this.interfaces[@interface.GetInterface().ID] = @interface;
        }

        public void SetRange(IEnumerable<T> interfaces)
        {
            foreach (T i in interfaces)
            {
                this.Set(i);
            }
        }

        public T Add(T @interface)
        {

            // When the name is already present, the stored item is returned unchanged and the
            // passed item gets no IDs.
            if (this.HasInterface(@interface.GetInterface().Name))
            {
                return this.GetInterface(@interface.GetInterface().Name);
            }

            // get new interface ID
            @interface.GetInterface().ID = (ushort)this.interfaces.Length;

            // get new procedureIDs
            for (int i = 0; i < @interface.GetInterface().Procedures.Length; i++)
            {
                // The new interface ID is the current array length, one past the highest slot, and
                // each procedure's ID becomes its index; with three slots, for example, the
                // interface gets ID 3 and Set grows the array to four.
                @interface.GetInterface().Procedures[i].ID = (ushort)i;
            }

            this.Set(@interface);
            return @interface;
        }

        public void AddRange(T[] interfaces)
        {
            foreach (var interfac in interfaces)
            {
                this.Add(interfac);
            }
        }
        
        private void EnsureRoomForID(int id)
        {
            // Example: length 2 and id 5 give size 6, which leaves slots 2 to 4 null; an id below
            // the length leaves the array as it is.
            int size = Math.Max(id + 1, this.interfaces.Length);

            if (size > this.interfaces.Length)
            {
                Array.Resize(ref this.interfaces, size);
            }
        }

        private T GetInterface(string name)
        {
            // The null-conditional operators skip empty slots; the first match in ID order is
            // returned, or null if there is none.
            return this.interfaces.FirstOrDefault(i => i?.GetInterface()?.Name == name);
        }

        private bool HasInterface(string name)
        {
            return this.interfaces.Any(i => i?.GetInterface().Name == name);
        }
    }

    /// <summary>
    /// Non-generic form holding plain Interface definitions, used as Peer's registry of known
    /// interfaces.
    /// </summary>
    internal class InterfaceCollection : InterfaceCollection<Interface>
    {
    }
}
