using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>A game started through play/'s scene on a fresh data folder, with the console captured.</summary>
	public sealed class Session
	{
		public readonly string folder;
		public readonly List<string> log = new List<string>();

		public Session(bool offline = false, string folder = null, int seed = 1)
		{
			this.folder = folder ?? Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(this.folder);
			Host.output = log.Add;
			Play.Game.Start(offline, SystemLanguage.English, this.folder, seed);
		}

		public GameManager gm { get { return GameManager.Instance; } }
		public GameInfo info { get { return GameManager.Instance.gameInfo; } }

		public string Run(params string[] commands)
		{
			string shown = "";
			foreach (string c in commands) shown += Play.Game.Run(c);
			return shown;
		}

		/// <summary>Taps through the seven intro lines (time runs at 1% until then).</summary>
		public void SkipIntro()
		{
			for (int i = 0; i < 7; i++) Assert.Equal("", Run("tap GameIntro.IntroBackSpriteBtn"));
		}

		/// <summary>No exception was logged: the job ran as the engine would run it.</summary>
		public void Clean()
		{
			Assert.True(Host.exceptions == 0, string.Join("\n", Host.lastExceptions));
		}
	}
}
