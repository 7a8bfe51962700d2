using Mono.Unix.Native;
using System;
using System.Runtime.InteropServices;

namespace Daldevel.NativeSessions
{
    /// <info>
    /// See the POSIX man pages for general API information, e.g.
    /// http://pubs.opengroup.org/onlinepubs/9699919799/
    /// http://man7.org/linux/man-pages/man7/shm_overview.7.html
    /// http://man7.org/linux/man-pages/man7/sem_overview.7.html
    /// http://man7.org/linux/man-pages/man7/sem_post.7.html
    /// http://man7.org/linux/man-pages/man2/shm_open.2.html
    /// http://man7.org/linux/man-pages/man2/sem_open.2.html
    /// http://man7.org/linux/man-pages/man2/sem_wait.2.html
    /// http://man7.org/linux/man-pages/man2/mmap.2.html
    /// </info>
    public class SharedMemoryBuffer : IMemoryBuffer
    {
        /// <summary>
        /// True only for buffers this process created. NewInstanceRead leaves it false, which
        /// separates the creating side from readers.
        /// </summary>
        private bool unlink;

        /// <summary>
        /// Native helpers from lib/libPosix, called with the slash-prefixed name. Create and Open
        /// return a file descriptor, or a negative value on failure.
        /// </summary>
        [DllImport("lib/libPosix", EntryPoint = "csharp_create_shared_buffer", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CreateSharedBuffer(string name, int size);

        [DllImport("lib/libPosix", EntryPoint = "csharp_destroy_shared_buffer", CallingConvention = CallingConvention.Cdecl)]
        private static extern void DestroySharedBuffer(string name);

        [DllImport("lib/libPosix", EntryPoint = "csharp_open_shared_buffer", CallingConvention = CallingConvention.Cdecl)]
        private static extern int OpenSharedBuffer(string name);

        /// <summary>
        /// Only allow instantiation via the NewInstance methods.
        /// </summary>
        private SharedMemoryBuffer()
        {
            // Lock gives the two sides a shared object to synchronise access to Handle's memory
            // within this process.
            Lock = new object();
        }

        public IntPtr Handle { get; private set; }

        public object Lock { get; }

        public string Name { get; private set; }

        public int Size { get; private set; }

        /// <summary>
        /// Unmaps the memory; the creating side also removes the name. Calling it again does nothing.
        /// </summary>
        public void Dispose()
        {
            if (Handle == IntPtr.Zero)
            {
                return;
            }

            Syscall.munmap(Handle, (ulong)Size);
            Handle = IntPtr.Zero;

            if (unlink)
            {
                DestroySharedBuffer(Name);
            }
        }

        /// <summary>
        /// Create Linux shared memory.
        /// </summary>
        /// <param name="name">Name of the memory. Will be automatically prefixed with a slash (/).</param>
        /// <param name="size">Byte size of the memory to create.</param>
        /// <returns>New instance of a <see cref="SharedMemoryBuffer"/> if the creation operation succeeds. Null otherwise</returns>
        public static IMemoryBuffer NewInstanceCreate(string name, int size)
        {
            // A size of zero or less is rejected before any native call, so nothing is created.
            if (size <= 0)
            {
                return null;
            }

            // The name is prefixed here, so callers pass it without the slash: "frame" becomes
            // "/frame".
            var inst = new SharedMemoryBuffer
            {
                Size = size,
                unlink = true,
                Name = String.Concat("/", name)
            };

            int fileDescriptor = CreateSharedBuffer(inst.Name, inst.Size);
            
            if (fileDescriptor < 0)
            {
                return null;
            }
            
            // The mapping is read-write and MAP_SHARED, so writes are seen by every process that
            // maps the same name.
            inst.Handle = Syscall.mmap(IntPtr.Zero, (ulong)size, MmapProts.PROT_READ | MmapProts.PROT_WRITE, MmapFlags.MAP_SHARED, fileDescriptor, 0);
            
            // If this returns null, fileDescriptor has not been closed.
            if (inst.Handle == IntPtr.Zero || inst.Handle == Syscall.MAP_FAILED)
            {
                return null;
            }
            
            // The descriptor can be closed once mapped, because the mapping stays valid without
            // it.
            Syscall.close(fileDescriptor);
            return inst;
        }

        /// <summary>
        /// Read an existing Linux shared memory created with <see cref="SharedMemoryBuffer.NewInstanceCreate"/>.
        /// </summary>
        /// <param name="name">Name of the memory to read.</param>
        /// <param name="size">Byte size of the memory to read.</param>
        /// <returns>New instance of a <see cref="SharedMemoryBuffer"/> if the read operation succeeds. Null otherwise</returns>
        public static IMemoryBuffer NewInstanceRead(string name, int size)
        {
            if (size <= 0)
            {
                return null;
            }

            var inst = new SharedMemoryBuffer
            {
                Size = size,
                Name = String.Concat("/", name)
            };
            var fd = OpenSharedBuffer(inst.Name);

            if (fd < 0)
            {
                return null;
            }

            // Readers map the memory read-only, so writing through this Handle causes a fault.
            // Size must not be larger than the creator's size.
            inst.Handle = Syscall.mmap(IntPtr.Zero, (ulong)size, MmapProts.PROT_READ, MmapFlags.MAP_SHARED, fd, 0);

            if (inst.Handle == IntPtr.Zero || inst.Handle == Syscall.MAP_FAILED)
            {
                return null;
            }

            Syscall.close(fd);
            return inst;
        }
    }
}
