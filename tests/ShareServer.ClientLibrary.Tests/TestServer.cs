/*
 * Starts the server once for the whole test process and hands out new shares. Parallel runs are
 * off because all tests share that server, and one test swaps the process-wide Console.Error.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ShareServer.ClientLibrary.Tests
{
    // The server stand-in, started once in this process through its own start, and a new shared folder for each test.
    static class TestServer
    {
        public static readonly Uri Uri = new Uri(ServerConfiguration.ShareServerScheme + "://localhost");

        /// <summary>
        /// A static constructor runs once per process, before the first use of Uri or Share, so the
        /// tcp channel is registered only once.
        /// </summary>
        static TestServer()
        {
            ShareServer.ServerLibrary.Program.Start();
        }

        // a new lower-case temp folder, shared under the alias that it returns; its path in fullPath
        public static string Share(out string fullPath)
        {
            // Guid format N gives 32 lower-case hex digits with no hyphens, so each call yields a
            // new alias such as test3f2a….
            string aliasName = "test" + Guid.NewGuid().ToString("N");
            fullPath = Path.Combine(Path.GetTempPath(), aliasName);
            Directory.CreateDirectory(fullPath);
            new ServerConfiguration(Uri).AddSharedFolder(aliasName, fullPath);
            return aliasName;
        }
    }
}
