using System;
using System.Diagnostics;
using System.IO;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using GameDataEditor;
using UI;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// The two ways a test reaches the game: the built Player as its own process (jobs), or the
    /// game's classes on the stand-in engine in this process (rules), set up as SystemManager does.
    /// </summary>
    public static class GameHost
    {
        private static bool initialized;

        public static string NewDataDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Runs the Player with the front-end commands on its input; returns what it printed.</summary>
        public static string Play(string dataDir, params string[] commands)
        {
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false,
            };
            start.Environment["GAME_DATA_DIR"] = dataDir;
            using var process = Process.Start(start);
            var output = process.StandardOutput.ReadToEndAsync();
            process.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
            process.StandardInput.Close();
            Assert.True(process.WaitForExit(120000), "the Player did not exit");
            return output.Result;
        }

        /// <summary>In-process: the data runtime, the container manager prefab and the sound manager.</summary>
        public static void Init()
        {
            if (initialized) return;
            initialized = true;
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", NewDataDir());
            GDEDataManager.Init("gde_data", false);
            UnityEngine.Object.Instantiate(Resources.Load<UIContainerManager>(PathMap.Resource_UIContainerManager), null);
            SingletonMonoBehaviour<SoundManager>.I.Initialize();
        }
    }
}
