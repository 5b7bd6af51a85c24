using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public class FpsInteropStub
{
    public FpsInteropStub()
    {
    }
}

public partial class PrintProxy : IDisposable
{
    private string m_dumpLocation;
    private bool m_dumpData;
    
    public PrintProxy()
    {
        
    }
    
    /// Set the FPS dump file path which is used to dump internal printing raw data sent to Printer. dumpEnabled flag is used to enable or disable data dumping. dumpFilePath must be valid otherwise data dumping is diabled.
    /// 
    public unsafe void SetFPSDumpParams(NativeChar* filePath, [MarshalAs(UnmanagedType.U1)] bool dumpEnabled)
    {
        // If dumpEnabled is true, we also check if the dumpFile Path is not empty
        // otherwise turn off dumpEnabled flag
        if (dumpEnabled && !IsEmptyString(filePath))
        {
            // The flag is worked out again on every call, so a later call with dumpEnabled false
            // or an empty path turns dumping off.
            m_dumpData = true;
        }
        else
        {
            // m_dumpLocation keeps its earlier value here; only m_dumpData tells whether dumping
            // is on.
            m_dumpData = false;
        }
        
        // Update member m_dumpLocation only when dumping is enabled
        if (m_dumpData)
        {
            // Update the Dump file path and flag to enable FPS Dumping
            m_dumpLocation = new string(CStr(filePath));
        }
        
    }
    
    #region IDisposable Members
    
    private void Cleanup()
    {
    }
    
    /// <summary>
    /// No unmanaged resources are held, so the false branch has nothing to do.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Clean up all managed objects
            Cleanup();
        }
        else
        {
            // Clean up all native, unmanaged objects -- none used in this wrapper currently
        }
    }
    
    public void Dispose()
    {
        Dispose(true);
        // No need to call the finalizer since we've now cleaned
        // up the unmanaged memory
        GC.SuppressFinalize(this);
    }
    
    #endregion
}

/// Wrapper that handles FPS Printing.
public class FPSConnector : IDisposable
{
    private static FPSConnector m_Instance;
    
    /// Returns a singleton object that proxies Java FPS calls.
    public static FPSConnector Instance()
    {
        // The instance is created on the first call, and every later call returns that same
        // object.
        if (null == m_Instance)
        {
            m_Instance = new FPSConnector();
        }
        return m_Instance;
    }

    /// Non-public constructor that configures object to forward requests to FPS .NET proxy class.
    private FPSConnector()
    {
        // Starting uninitialized lets the first Initialize call with all arguments set do the
        // one-time setup.
        m_initialized = false;
    }
    
    ~FPSConnector()
    {
        // A finalizer passes false so that only the unmanaged cleanup path runs and managed
        // objects are left alone.
        Dispose(false);
    }
    
    /// Initializes the configuration for printing.
    public void Initialize(String appName, String logPath, String formsPath, String fontsPath)
    {
        // Setup runs only while not yet initialized, and only if every argument is non-null;
        // otherwise the call does nothing. If the proxy's Initialize returns false, m_initialized
        // stays false, so a later call builds a fresh PrintProxy and tries again.
        if (!m_initialized && appName != null && logPath != null && formsPath != null && fontsPath != null)
        {
            m_FPSPrinter = new PrintProxy();
            m_initialized = m_FPSPrinter.Initialize(appName, logPath, formsPath, fontsPath);
        }
    }
    
    /// Set the FPS dump file path which is used to dump internal printing raw data sent to Printer. dumpEnabled flag is used to enable or disable data dumping. filePath must be valid otherwise data dumping is diabled.
    public unsafe void SetFPSDumpParams(NativeChar* dumpFilePath, [MarshalAs(UnmanagedType.U1)] bool dumpEnabled)
    {
        // Initialize must have created m_FPSPrinter before this is called; until then the field is
        // unset.
        m_FPSPrinter.SetFPSDumpParams(dumpFilePath, dumpEnabled);
    }

    /// Private Wrapped .NET object that passes request on to Java.
    private PrintProxy m_FPSPrinter;
    private bool m_initialized;

    #region IDisposable Members
    
    private void CleanupUnmanaged()
    {
    }
    
    private void Cleanup()
    {
    }
    
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Clean up all managed objects
            Cleanup();
        }
        else
        {
            // Clean up all native, unmanaged objects
            CleanupUnmanaged();
        }
    }
    
    public void Dispose()
    {
        // Cleanup has already run here, so the finalizer is suppressed to keep it from running a
        // second time.
        Dispose(true);
        // No need to call the finalizer since we've now cleaned
        // up the unmanaged memory
        GC.SuppressFinalize(this);
    }
    
    #endregion

}

namespace msclr.interop
{
    internal class context_node_base
    {
        public context_node_base()
        {
        }
        
        public static bool _Needs_Context = true;
    }
    
    internal class marshal_context : IDisposable
    {
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();
        
        public marshal_context()
        {
        }
        
        private void Cleanup()
        {
            // Entries are disposed in list order, and entries that are not IDisposable are
            // skipped.
            foreach (object item in _clean_up_list)
            {
                IDisposable disposable = item as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }
        
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Cleanup();
            }
        }
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

/// Internally used disposable holder of a native char buffer.
internal unsafe partial class NativeBuffer : msclr.interop.context_node_base, IDisposable
{
    private sbyte* _ptr;
    
    ~NativeBuffer()
    {
        Dispose(false);
    }
    
    private void Cleanup()
    {
        CleanupUnmanaged();
    }
    
    private void CleanupUnmanaged()
    {
        // A null pointer means no native buffer is held.
        if (_ptr != null)
        {
            FreeNative(_ptr);
        }
    }
    
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Both paths end in CleanupUnmanaged, because the only resource here is native memory.
            Cleanup();
        }
        else
        {
            CleanupUnmanaged();
        }
    }
    
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

/// Internally used disposable wrapper that marshals a string to a native wide char buffer.
internal class UnicodeStringMarshal : msclr.interop.context_node_base, IDisposable
{
    private IntPtr _ip;
    
    public unsafe UnicodeStringMarshal(char** _to_object, string _from_object)
    {
        // This allocates a native UTF-16 copy of the string and writes its address to the caller's
        // pointer. The pointer stays valid only until this object frees the memory. A null string
        // gives IntPtr.Zero, so the caller receives a null pointer.
        _ip = Marshal.StringToHGlobalUni(_from_object);
        *_to_object = (char*)(_ip.ToPointer());
    }
    
    ~UnicodeStringMarshal()
    {
        Dispose(false);
    }
    
    private void Cleanup()
    {
        CleanupUnmanaged();
    }
    
    private void CleanupUnmanaged()
    {
        // IntPtr.Zero means nothing was allocated, so there is nothing to free.
        if (_ip != IntPtr.Zero)
            Marshal.FreeHGlobal(_ip);
    }
    
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            Cleanup();
        }
        else
        {
            CleanupUnmanaged();
        }
    }
    
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
