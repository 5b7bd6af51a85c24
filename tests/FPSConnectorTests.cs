using System;
using System.IO;
using System.Reflection;
using Xunit;

/// The tests share the one connector, so they stay in one class, which xunit never runs at once.
public class FPSConnectorTests
{
    private static object Field(object owner, string name)
    {
        // The lookup runs on the object's runtime type, so a private field declared only on a base
        // type would not be found.
        return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    [Fact]
    public void InstanceGivesTheSameConnector()
    {
        Assert.Same(FPSConnector.Instance(), FPSConnector.Instance());
    }

    [Fact]
    public void InitializeSetsPrintingUpOnce()
    {
        string root = Directory.CreateTempSubdirectory().FullName;
        string logs = Path.Combine(root, "logs");
        string log = Path.Combine(logs, "fps.log");
        string forms = Directory.CreateDirectory(Path.Combine(root, "forms")).FullName;
        string fonts = Directory.CreateDirectory(Path.Combine(root, "fonts")).FullName;
        FPSConnector connector = FPSConnector.Instance();

        // A null app name leaves no log, as does the missing forms folder next, so the line count
        // below starts from zero.
        connector.Initialize(null, logs, forms, fonts);
        Assert.False(File.Exists(log));
        connector.Initialize("app", logs, Path.Combine(root, "missing"), fonts);
        Assert.False(File.Exists(log));
        connector.Initialize("app", logs, forms, fonts);
        Assert.Single(File.ReadAllLines(log));
        // A second valid call still leaves a single line, so the connector sets printing up only
        // once.
        connector.Initialize("app", logs, forms, fonts);
        Assert.Single(File.ReadAllLines(log));
    }

    [Fact]
    public unsafe void SetFPSDumpParamsTurnsDumpingOnAndOff()
    {
        // Missing folders give a PrintProxy without setting printing up, whichever test runs first.
        string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        FPSConnector connector = FPSConnector.Instance();
        connector.Initialize("app", missing, missing, missing);
        object proxy = Field(connector, "m_FPSPrinter");

        // Pinning keeps all three string pointers valid for every call inside the block.
        fixed (char* dump = "dump.bin", empty = "", other = "other.bin")
        {
            connector.SetFPSDumpParams((NativeChar*)dump, true);
            Assert.True((bool)Field(proxy, "m_dumpData"));
            Assert.Equal("dump.bin", Field(proxy, "m_dumpLocation"));

            // Each call turns dumping off and keeps the earlier path.
            foreach (IntPtr path in new[] { (IntPtr)empty, IntPtr.Zero, (IntPtr)other })
            {
                connector.SetFPSDumpParams((NativeChar*)dump, true);
                // The flag is true for the empty and null paths and false only for other.bin, so
                // empty input and a plain off request are both covered.
                connector.SetFPSDumpParams((NativeChar*)path, path != (IntPtr)other);
                Assert.False((bool)Field(proxy, "m_dumpData"));
                Assert.Equal("dump.bin", Field(proxy, "m_dumpLocation"));
            }
        }
    }
}
