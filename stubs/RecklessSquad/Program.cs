/* ********************** RECKLESS SQUAD STAND-IN ******************************
 * A plain stand-in for the game, RecklessSquad.exe, which is not here: it reads
 * Config.lua in its current folder, prints the Config.* settings it found and exits.
 * ***************************************************************************** */
using System;
using System.IO;

namespace RecklessSquad
{
	static class Program
	{
		/// <summary>
		/// Print the settings of Config.lua
		/// </summary>
		static void Main()
		{
			foreach (string line in File.ReadAllLines("Config.lua")) {
				if (line.StartsWith("Config."))
					Console.WriteLine(line);
			}
		}
	}
}
