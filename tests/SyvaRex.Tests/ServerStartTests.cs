/*
 * Checks how the server start program behaves against the test database, by running it as a
 * separate process. CopyProgram copies the program's built output to a fresh temporary folder and
 * rewrites its config to the test database's connection string. Start runs that copy under mono
 * and returns its combined output and exit code. Stored then reads row counts through TestDatabase
 * after the process has exited. Each test copies before starting and deletes its folder at the
 * end.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace SyvaRex.Tests
{
    /// <summary>
    /// Runs the start program, from a copy of its output folder whose config names the test database.
    /// </summary>
    public class ServerStartTests
    {
        private const string Program = "SyvaRex.Server.DummyStartApplication";

        private static string CopyProgram()
        {
            DirectoryInfo testFolder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Goes up five levels from the test output folder, then down into the program's bin
            // folder, reusing the last two folder names; for example, a test folder of
            // bin/Debug/net472 maps to the program's bin/Debug/net472.
            string built = Path.Combine(testFolder.FullName, "..", "..", "..", "..", "..", Program, "bin", testFolder.Parent.Name, testFolder.Name);
            // The GUID gives each call its own folder, so File.Copy never meets a file that
            // already exists.
            string copy = Path.Combine(Path.GetTempPath(), Program + "-" + Guid.NewGuid().ToString("N"));
            foreach (string file in Directory.GetFiles(built, "*", SearchOption.AllDirectories))
            {
                // Cutting built.Length + 1 characters drops the source folder and its separator,
                // which leaves the path relative to the copy.
                string target = Path.Combine(copy, file.Substring(built.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            string config = Path.Combine(copy, Program + ".exe.config");
            string testDatabase = new NHibernate.Cfg.Configuration().Configure().Properties["connection.connection_string"];
            // The swap only happens where the config holds exactly this text; otherwise the file
            // is written back unchanged.
            File.WriteAllText(config, File.ReadAllText(config).Replace("Host=127.0.0.1;Database=syvarex;Username=syvarex;Password=syvarex", testDatabase));
            return copy;
        }

        private static string Start(string folder, out int exitCode)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", Path.Combine(folder, Program + ".exe"));
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (Process process = Process.Start(start))
            {
                // Closing standard input means any read from it ends at once rather than waiting.
                process.StandardInput.Close();
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                // Waits up to 120 seconds, and fails the test if the process is still running by
                // then.
                Assert.True(process.WaitForExit(120000));
                exitCode = process.ExitCode;
                return output;
            }
        }

        private static long[] Stored()
        {
            // A fresh session makes the counts come from the database and not from the test's
            // earlier session.
            TestDatabase.NewSession();
            return TestDatabase.Counts("SystemObjects", "ApplicationSettings", "UserSettings");
        }

        [Fact]
        public void StartOnAnEmptyDatabaseStoresSystemObjectsAndSettingsOnce()
        {
            TestDatabase.Reset();
            // Empties the tables again after Reset, so the program itself has to store every row.
            TestDatabase.Context.CurrentSession.CreateSQLQuery("TRUNCATE " + TestDatabase.Tables + " RESTART IDENTITY CASCADE").ExecuteUpdate();
            string folder = CopyProgram();
            int exitCode;

            Assert.Contains("Server is ready", Start(folder, out exitCode));
            Assert.Equal(0, exitCode);
            Assert.Equal(new long[] { 9, 9, 5 }, Stored());
            Assert.Equal(1, TestDatabase.Count("select count(*) from SystemObjects where Name = 'NewsWeb.Server.Data.News.Entity.NewsItemsEntity, NewsWeb.Server.Data.News'"));

            // A second start must leave the counts unchanged, which shows existing rows are not
            // stored again.
            Assert.Contains("Server is ready", Start(folder, out exitCode));
            Assert.Equal(new long[] { 9, 9, 5 }, Stored());
            Directory.Delete(folder, true);
        }

        [Fact]
        public void StartStopsWhenAKeyFileIsMissing()
        {
            string folder = CopyProgram();
            // With this key file gone, the start must fail before it reports that it is ready.
            File.Delete(Path.Combine(folder, "Keys", "SessionKey.txt"));
            int exitCode;

            string output = Start(folder, out exitCode);
            Assert.Contains("FileNotFoundException", output);
            Assert.Contains("SessionKey.txt", output);
            Assert.DoesNotContain("Server is ready", output);
            Assert.NotEqual(0, exitCode);
            Directory.Delete(folder, true);
        }
    }
}
