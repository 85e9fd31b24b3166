using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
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

        /// <summary>Starts the built Player on its own data folder, its standard input and output redirected.</summary>
        public static Process StartPlayer(string dataDir)
        {
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false,
            };
            start.Environment["GAME_DATA_DIR"] = dataDir;
            return Process.Start(start);
        }

        /// <summary>Runs the Player with the front-end commands on its input; returns what it printed.</summary>
        public static string Play(string dataDir, params string[] commands)
        {
            using var process = StartPlayer(dataDir);
            var output = process.StandardOutput.ReadToEndAsync();
            process.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
            process.StandardInput.Close();
            Assert.True(process.WaitForExit(120000), "the Player did not exit");
            return output.Result;
        }

        /// <summary>Continues a saved game (the data runtime's saved values) and runs the commands; returns the output.</summary>
        public static string Continue(string dir, string saved, params string[] commands)
        {
            File.WriteAllText(Path.Combine(dir, "PlayerPrefs.json"), new Newtonsoft.Json.Linq.JObject { ["GDE_SavedData"] = saved }.ToString());
            return Play(dir, new[] { "wait 4", "click ContinueButton", "wait 3" }.Concat(commands).ToArray());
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

    /// <summary>Saved values of a game in progress: the screen it resumes on, the items held, the flags set.</summary>
    public sealed class Save
    {
        private readonly Newtonsoft.Json.Linq.JObject data = new Newtonsoft.Json.Linq.JObject();
        private int items;

        public static Save At(int screen) => new Save().Set(1, "HasSaveData", true).Set(1, "LastScreenId", screen);

        /// <summary>Items are listed in the order given: the last one is the thumbnail a click reaches.</summary>
        public Save Item(int id, int count = 1) => Set(id, "IsPicked", true).Set(id, "Count", count).Set(id, "GetAt", (items++).ToString("D3"));

        public Save Flags(int id, params string[] flags) => Set(id, "Attribute", string.Concat(flags.Select(f => f.Contains(':') ? f + "," : f + ":,")));

        public Save Set(int id, string field, object value)
        {
            var record = (Newtonsoft.Json.Linq.JObject)data[id.ToString()] ?? (Newtonsoft.Json.Linq.JObject)(data[id.ToString()] = new Newtonsoft.Json.Linq.JObject());
            record[field] = Newtonsoft.Json.Linq.JToken.FromObject(value);
            return this;
        }

        public string Play(params string[] commands) => GameHost.Continue(GameHost.NewDataDir(), data.ToString(), commands);

        /// <summary>What each "show" of the output printed, in order.</summary>
        public static string[] Shows(string output) => output.Split("> show").Skip(1).ToArray();

        /// <summary>The last "show" of the output.</summary>
        public static string LastShow(string output) => output.Substring(output.LastIndexOf("> show"));
    }
}
