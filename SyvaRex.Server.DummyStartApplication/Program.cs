using System;
using SyvaRex.Server.Data;

namespace SyvaRex.Server.DummyStartApplication
{
    /// <summary>
    /// Starts the server from SyvaRex.Server.DummyStartApplication.exe.config and keeps it running
    /// until Enter is pressed or input ends.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            new NcServerApplication().Run();
            if (NcServerApplication.IsServerReady)
                Console.WriteLine("Server is ready. Press Enter to stop.");
            Console.ReadLine();
        }
    }
}
