/* Stands in for lib/libPosix, the maker's POSIX shared-memory helper used by SharedMemoryBuffer. */
#include <fcntl.h>
#include <sys/mman.h>
#include <unistd.h>

int csharp_create_shared_buffer(const char *name, int size)
{
    int fd = shm_open(name, O_CREAT | O_RDWR, 0600);
    if (fd >= 0 && ftruncate(fd, size) != 0) {
        close(fd);
        return -1;
    }
    return fd;
}

int csharp_open_shared_buffer(const char *name)
{
    return shm_open(name, O_RDONLY, 0);
}

void csharp_destroy_shared_buffer(const char *name)
{
    shm_unlink(name);
}
