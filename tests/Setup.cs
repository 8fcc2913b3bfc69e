using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

// The engine stand-in is one world: its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Setup
{
	// The tests keep their PlayerPrefs apart from the player's.
	[ModuleInitializer]
	internal static void UseOwnPlayerPrefs() =>
		Environment.SetEnvironmentVariable("FOOTBALL_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "football-tests-" + Environment.ProcessId + ".txt"));
}
