using System;
using System.Runtime.InteropServices;

internal unsafe partial class NativeBuffer
{
    /// Frees a native char buffer allocated from the HGlobal heap.
    private static void FreeNative(void* ptr)
    {
        Marshal.FreeHGlobal((IntPtr)ptr);
    }
}
