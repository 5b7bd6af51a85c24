// Stand-in for the Java FPS forms-printing service, which cannot be had here. It does only the
// setup that Initialize asks for: it checks the forms and fonts folders and logs the start.
using System;
using System.IO;

/// Stand-in for the Java FPS printing service.
public static class JavaFPS
{
    /// False, writing nothing, unless the forms and fonts folders exist; otherwise appends one
    /// line to fps.log in the log folder, making that folder where it is missing, and is true.
    public static bool Initialize(String appName, String logPath, String formsPath, String fontsPath)
    {
        if (!Directory.Exists(formsPath) || !Directory.Exists(fontsPath))
        {
            return false;
        }
        Directory.CreateDirectory(logPath);
        File.AppendAllText(Path.Combine(logPath, "fps.log"),
            appName + ": forms " + formsPath + ", fonts " + fontsPath + Environment.NewLine);
        return true;
    }
}
