using System;

/// The native character that a caller's path arrives in: one UTF-16 unit.
public struct NativeChar
{
    private char m_value;
}

public partial class PrintProxy
{
    /// Initializes the Java FPS for printing; returns its answer.
    public bool Initialize(String appName, String logPath, String formsPath, String fontsPath)
    {
        return JavaFPS.Initialize(appName, logPath, formsPath, fontsPath);
    }

    /// True for a null pointer or a string whose first character is '\0'.
    private static unsafe bool IsEmptyString(NativeChar* str)
    {
        return str == null || *CStr(str) == '\0';
    }

    /// The characters of a native string as a char pointer.
    private static unsafe char* CStr(NativeChar* str)
    {
        return (char*)str;
    }
}
