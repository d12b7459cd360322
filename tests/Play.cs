using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	// Starts the host at a build index and runs one frame per line of typed input.
	public static Host Start(int scene, params string[] frames)
	{
		Host host = new Host(scene);
		Frames(host, frames);
		return host;
	}

	// Runs the frames and returns their output without the frame numbers.
	public static List<string> Frames(Host host, params string[] frames)
	{
		return frames.SelectMany(host.Frame).Select(line => line.Substring(line.IndexOf(' ') + 1)).ToList();
	}

	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}
}
