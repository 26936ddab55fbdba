using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh run of the program on its own data folder.
static class Play
{
	public static Session Start(int scene = 0, int seed = 1)
	{
		string data = Path.Combine(Path.GetTempPath(), "word-ring-tests", Guid.NewGuid().ToString("N"));
		Session session = new Session(data, seed);
		Debug.errors.Clear();
		session.Begin(scene);
		return session;
	}

	public static string Run(this Session session, params string[] commands)
	{
		string output = "";
		foreach (string command in commands) output += session.Do(command);
		return output;
	}
}
