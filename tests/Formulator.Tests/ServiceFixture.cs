/*
 * Starts the web service through service.sh before the first test of the "Service" collection, and
 * stops it when the collection ends. BaseUrl and RepoRoot tell the tests where to send calls and
 * where the server writes files.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Formulator.Tests
{
    /// <summary>
    /// Starts the web service (bash service.sh start) on FMLENGINE_TEST_PORT, 18080 when unset, for
    /// the tests of the "Service" collection, and stops it after them.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        private readonly string port;

        public string RepoRoot { get; }
        public string BaseUrl { get; }

        public ServiceFixture()
        {
            port = Environment.GetEnvironmentVariable("FMLENGINE_TEST_PORT");
            if (string.IsNullOrEmpty(port))
                port = "18080";
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs parent directories from the test binaries' folder until one holds service.sh,
            // and takes that folder as RepoRoot.
            while (!File.Exists(Path.Combine(dir, "service.sh")))
                dir = Path.GetDirectoryName(dir);
            RepoRoot = dir;
            BaseUrl = "http://127.0.0.1:" + port + "/";
            Run("start");
        }

        public void Dispose()
        {
            Run("stop");
        }

        private void Run(string verb)
        {
            ProcessStartInfo info = new ProcessStartInfo("bash", "service.sh " + verb) { WorkingDirectory = RepoRoot, UseShellExecute = false };
            // The script reads the port from FMLENGINE_PORT, so the chosen test port is passed on
            // under that name.
            info.EnvironmentVariables["FMLENGINE_PORT"] = port;
            using (Process process = Process.Start(info))
            {
                process.WaitForExit();
                // A non-zero exit throws, so a failed start fails the whole collection instead of
                // letting calls time out.
                if (process.ExitCode != 0)
                    throw new InvalidOperationException("bash service.sh " + verb + " failed");
            }
        }
    }

    /// <summary>
    /// xUnit creates one ServiceFixture for all classes marked [Collection("Service")] and disposes
    /// it after the last of them. Tests in one collection do not run in parallel.
    /// </summary>
    [CollectionDefinition("Service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }
}
