using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>A run of the start in a fresh save folder, with what it prints kept for the test to read.</summary>
    public sealed class Play : IDisposable
    {
        public readonly string SaveFolder;
        public Player Player;
        readonly StringWriter mOutput = new StringWriter();
        readonly TextWriter mConsole = Console.Out;

        public Play(string iSaveFolder = null)
        {
            SaveFolder = iSaveFolder ?? Path.Combine(Path.GetTempPath(), "escape-test-" + Guid.NewGuid().ToString("N"));
            Console.SetOut(mOutput);
            Player = new Player(SaveFolder);
            Player.Start();
        }

        /// <summary>What the run printed so far.</summary>
        public string Output { get { return mOutput.ToString(); } }

        /// <summary>What the run printed after the given length of Output.</summary>
        public string Since(int iMark) { return Output.Substring(iMark); }

        /// <summary>Runs commands, one a line, as typed at the start.</summary>
        public Play Do(params string[] iCommands)
        {
            foreach (string c in iCommands) Player.Run(c);
            return this;
        }

        /// <summary>Quits as the player does, then starts a new run of the program on the same save.</summary>
        public Play Restart()
        {
            Player.Run("quit");
            Player = new Player(SaveFolder);
            Player.Start();
            return this;
        }

        public void Dispose()
        {
            Console.SetOut(mConsole);
            Engine.Reset();
            try { Directory.Delete(SaveFolder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
