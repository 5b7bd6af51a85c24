using System;

/// Example caller: sets FPS printing up, turns the dump of raw printer data on, and releases the connector.
public static class Program
{
    public static unsafe int Main(string[] args)
    {
        if (args.Length < 5)
        {
            Console.WriteLine("usage: example appName logPath formsPath fontsPath dumpPath");
            return 1;
        }
        FPSConnector connector = FPSConnector.Instance();
        connector.Initialize(args[0], args[1], args[2], args[3]);
        fixed (char* dumpPath = args[4])
        {
            connector.SetFPSDumpParams((NativeChar*)dumpPath, true);
        }
        connector.Dispose();
        return 0;
    }
}
