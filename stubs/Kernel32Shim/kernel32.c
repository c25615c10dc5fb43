/* Stand-in for the Win32 kernel32 call GlobalMemoryStatus, which Mono on Linux lacks.
   GarvaDor's SubmitItem calls it outside any try; built as libkernel32.so beside GarvaDor.dll,
   Mono resolves DllImport("kernel32") to it. Other kernel32 entries stay missing and their
   callers fall back to "unavailable". */
#include <stdint.h>
#include <string.h>
#include <sys/sysinfo.h>

typedef struct {
	uint32_t dwLength, dwMemoryLoad, dwTotalPhys, dwAvailPhys;
	uint32_t dwTotalPageFile, dwAvailPageFile, dwTotalVirtual, dwAvailVirtual;
} MEMORYSTATUS;

static uint32_t clamp32(unsigned long long v)
{
	return v > 0xFFFFFFFFull ? 0xFFFFFFFFu : (uint32_t)v;
}

void GlobalMemoryStatus(MEMORYSTATUS *m)
{
	struct sysinfo si;
	memset(m, 0, sizeof *m);
	m->dwLength = sizeof *m;
	if (sysinfo(&si) != 0)
		return;
	unsigned long long total = (unsigned long long)si.totalram * si.mem_unit;
	unsigned long long avail = (unsigned long long)si.freeram * si.mem_unit;
	m->dwTotalPhys = clamp32(total);
	m->dwAvailPhys = clamp32(avail);
	if (total > 0)
		m->dwMemoryLoad = (uint32_t)((total - avail) * 100 / total);
}
