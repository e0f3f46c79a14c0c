/* Stand-in for Windows' Kernel32.dll on Linux, with the one function that 文件目录 calls.
   Built by src/zenretix/zenretix.csproj as libKernel32.dll.so, the name .NET probes for "Kernel32.dll".
   A handle here is a file descriptor. */
#include <stdint.h>
#include <unistd.h>

/* Closes the handle; nonzero on success, 0 on failure, as a Win32 BOOL. */
int CloseHandle(intptr_t handle)
{
    return close((int)handle) == 0;
}
