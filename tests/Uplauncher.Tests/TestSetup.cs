using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using Xunit;

// The launcher's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObroNo.Uplauncher.Tests
{
    static class TestSetup
    {
        /// <summary>
        /// Runs before any launcher class loads: the documents folder (HOME here) becomes a
        /// temporary folder, so no test writes into the real user's documents.
        /// </summary>
        [ModuleInitializer]
        internal static void UseTemporaryHome()
        {
            Environment.SetEnvironmentVariable("HOME", NewFolder());
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "uplauncher-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static void WaitFor(Func<bool> condition, int seconds = 10)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(50);
            }
        }
    }
}
