/*
 * Stand-in for Windows' kernel32.dll on Linux, with only the three calls ProcessMemory makes.
 * Built to stubs/libkernel32.so and preloaded into Mono (LD_PRELOAD), which then finds these
 * entries in the process. OpenProcess hands back the process id as the handle; reads and writes
 * go through process_vm_readv and process_vm_writev. Each returns nonzero on success, as BOOL does.
 */
#define _GNU_SOURCE
#include <stddef.h>
#include <stdint.h>
#include <sys/types.h>
#include <sys/uio.h>

void *OpenProcess(uint32_t desired_access, int inherit_handle, uint32_t process_id)
{
	(void)desired_access;
	(void)inherit_handle;
	return (void *)(uintptr_t)process_id;
}

static int copy_memory(void *process, void *address, void *buffer, size_t size, size_t *done, int write)
{
	struct iovec local = { buffer, size };
	struct iovec remote = { address, size };
	pid_t pid = (pid_t)(uintptr_t)process;
	ssize_t count = write ? process_vm_writev(pid, &local, 1, &remote, 1, 0)
			      : process_vm_readv(pid, &local, 1, &remote, 1, 0);
	if (done)
		*done = count < 0 ? 0 : (size_t)count;
	return count == (ssize_t)size;
}

int ReadProcessMemory(void *process, const void *address, void *buffer, size_t size, size_t *bytes_read)
{
	return copy_memory(process, (void *)address, buffer, size, bytes_read, 0);
}

int WriteProcessMemory(void *process, void *address, const void *buffer, size_t size, size_t *bytes_written)
{
	return copy_memory(process, address, (void *)buffer, size, bytes_written, 1);
}
