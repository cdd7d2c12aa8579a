/*
 * Tests the mod by running the stub host under mono as a child process whose working folder is a
 * fresh temporary directory. Each test writes a script of host commands to its standard input,
 * closes the input so the host's read loop ends, and reads all standard output as lines. Labels
 * puts four pawns in front of the commands: a (player, 0 0), b (neutral, 5 5), c (hostile, 0 0)
 * and d (no faction, 0 0). It keeps only the lines that draw commands print.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace OptionalNameDisplay.Tests
{
    public class HostTests
    {
        private const string Pawns = "pawn a player 0 0\npawn b neutral 5 5\npawn c hostile 0 0\npawn d none 0 0\n";
        private static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../"));
        /// <summary>
        /// xUnit creates a new instance for each test, so every test starts with an empty folder
        /// and no saved Config. The runs within one test share this folder, which lets a later run
        /// read what an earlier close wrote.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        private string[] Run(string commands)
        {
            var start = new ProcessStartInfo("mono", $"\"{Root}stubs/RimWorld/bin/Debug/net472/RimWorld.exe\" \"{Root}src\"")
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using (var host = Process.Start(start))
            {
                host.StandardInput.Write(commands);
                host.StandardInput.Close();
                return host.StandardOutput.ReadToEnd().Split('\n');
            }
        }

        private string[] Labels(string commands) => Run(Pawns + commands).Where(line => line.StartsWith("labels:")).ToArray();

        [Fact]
        public void StartPatchesDrawPawnLabel()
        {
            Assert.Equal("[Optional Name Display] harmony patch succeeded.", Run("")[0]);
        }

        [Fact]
        public void LabelsFollowEachFactionsSetting()
        {
            Assert.Equal(new[] { "labels: a", "labels: a, b, c, d", "labels: a, b, d", "labels: b, d" }, Labels("draw\ndraw 100\nclick 2\ndraw\nclick 1\ndraw\n"));
        }

        [Fact]
        public void SelectedAndNearCursorShowHiddenNames()
        {
            Assert.Equal(new[] { "labels: a", "labels: a, b, c", "labels: a" }, Labels("click 6\nclick 4\nmouse 8 5\ndraw\nselect c\nmouse 5 6\ndraw\nselect\nmouse 8 5\ndraw\n"));
        }

        [Fact]
        public void SettingsWindowShowsSubOptionsWhileShowIsOff()
        {
            Assert.Equal(new[] { "Optional Name Display", "Player pawns", "1. [ ] Always show names", "2. [ ] Show names of selected pawns", "3. [ ] Show names near the cursor", "----", "Neutral pawns", "4. [ ] Always show names" }, Run("click 1\n").Skip(1).Take(8));
        }

        [Fact]
        public void SettingsAreKeptAfterClose()
        {
            // The close command writes the settings file into this test's folder, so the second
            // run below starts from the changed settings.
            Run("click 2\nclick 1\nclose\n");
            Assert.Equal(new[] { "labels: b, d" }, Labels("draw\n"));
        }
    }
}
