// The start of the program: does the engine's part for the game's scripts.
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Engine.Reset();
	}
}
