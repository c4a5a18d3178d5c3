/*
 * Reads and writes the memory of another process through kernel32. OpenProcess keeps the handle
 * that later reads and writes use; a failed call leaves the buffer zeroed and writes nothing.
 */
using System;
using System.Runtime.InteropServices;

internal static class ProcessMemory
{
	private const uint ProcessVmReadWrite = 0x0038;
	private static IntPtr handle;

	[DllImport("kernel32.dll", EntryPoint = "OpenProcess")]
	private static extern IntPtr Open(uint desiredAccess, bool inheritHandle, uint processId);

	[DllImport("kernel32.dll", EntryPoint = "ReadProcessMemory")]
	private static extern bool Read(IntPtr process, IntPtr address, byte[] buffer, UIntPtr size, out UIntPtr bytesRead);

	[DllImport("kernel32.dll", EntryPoint = "WriteProcessMemory")]
	private static extern bool Write(IntPtr process, IntPtr address, byte[] buffer, UIntPtr size, out UIntPtr bytesWritten);

	internal static void OpenProcess(int processId)
	{
		handle = Open(ProcessVmReadWrite, false, (uint)processId);
	}

	internal static byte[] ReadProcessMemory(IntPtr address, uint size, out int bytesRead)
	{
		byte[] buffer = new byte[size];
		Read(handle, address, buffer, (UIntPtr)size, out UIntPtr read);
		bytesRead = (int)read;
		return buffer;
	}

	internal static void WriteProcessMemory(IntPtr address, uint size, byte[] data)
	{
		Write(handle, address, data, (UIntPtr)size, out UIntPtr written);
	}
}
