/*
 * Each structure is marshaled field by field in declaration order, so field order and widths must
 * match the native layout exactly. Reordering or resizing a field shifts every field after it.
 */
using System;
using System.Runtime.InteropServices;

namespace GarvaDor
{
	// Win32 structures passed to the kernel32 and psapi calls in GARVANEXIssuesClient.

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	internal struct OSVERSIONINFO
	{
		/// <summary>
		/// The caller sets this to the marshaled size of the struct before the call, following the
		/// Win32 convention for sized structures.
		/// </summary>
		public int dwOSVersionInfoSize;
		public int dwMajorVersion;
		public int dwMinorVersion;
		public int dwBuildNumber;
		public int dwPlatformId;
		/// <summary>
		/// ByValTStr with SizeConst 128 embeds a fixed 128-character buffer inline, and under
		/// CharSet.Ansi each character takes one byte.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
		public string szCSDVersion;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct SYSTEM_INFO
	{
		public ushort wProcessorArchitecture;
		public ushort wReserved;
		public uint dwPageSize;
		/// <summary>
		/// IntPtr and UIntPtr change width between 32-bit and 64-bit processes, so the size of this
		/// struct depends on the process bitness.
		/// </summary>
		public IntPtr lpMinimumApplicationAddress;
		public IntPtr lpMaximumApplicationAddress;
		public UIntPtr dwActiveProcessorMask;
		public uint dwNumberOfProcessors;
		public uint dwProcessorType;
		public uint dwAllocationGranularity;
		public ushort wProcessorLevel;
		public ushort wProcessorRevision;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct MEMORYSTATUS
	{
		/// <summary>
		/// Like cb below, this field must hold the struct's own size before the call.
		/// </summary>
		public uint dwLength;
		public uint dwMemoryLoad;
		public uint dwTotalPhys;
		public uint dwAvailPhys;
		public uint dwTotalPageFile;
		public uint dwAvailPageFile;
		public uint dwTotalVirtual;
		public uint dwAvailVirtual;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct PROCESS_MEMORY_COUNTERS
	{
		public uint cb;
		public uint PageFaultCount;
		public uint PeakWorkingSetSize;
		public uint WorkingSetSize;
		public uint QuotaPeakPagedPoolUsage;
		public uint QuotaPagedPoolUsage;
		public uint QuotaPeakNonPagedPoolUsage;
		public uint QuotaNonPagedPoolUsage;
		public uint PagefileUsage;
		public uint PeakPagefileUsage;
	}
}
