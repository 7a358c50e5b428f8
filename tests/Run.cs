using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Runs the player as a process of its own, with its own save folder, and reads what it printed and saved.</summary>
	public sealed class Run
	{
		public readonly string dataPath = Directory.CreateTempSubdirectory("player-").FullName;
		public string output;

		/// <summary>Writes a save file as the game would before the player starts.</summary>
		public Run WithSave(GameData data)
		{
			using (FileStream file = File.Create(Path.Combine(dataPath, "acumulators.dat")))
				new BinaryFormatter().Serialize(file, data);
			return this;
		}

		public Run Play(string script)
		{
			ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll"))
			{
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
			};
			info.Environment["PERSISTENT_DATA_PATH"] = dataPath;
			using (Process process = Process.Start(info))
			{
				process.StandardInput.Write(script.Replace("\t", ""));
				process.StandardInput.Close();
				System.Threading.Tasks.Task<string> error = process.StandardError.ReadToEndAsync();
				output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				Assert.True(process.ExitCode == 0, output + error.Result);
			}
			return this;
		}

		/// <summary>What the n-th `show` of the script printed (counting from 0), up to the next command.</summary>
		public string Shown(int n)
		{
			string[] parts = output.Split("> show\n");
			Assert.True(parts.Length > n + 1, output);
			int next = parts[n + 1].IndexOf("\n> ");
			return next < 0 ? parts[n + 1] : parts[n + 1].Substring(0, next + 1);
		}

		/// <summary>The save file as the game left it.</summary>
		public GameData Save
		{
			get
			{
				using (FileStream file = File.OpenRead(Path.Combine(dataPath, "acumulators.dat")))
					return (GameData)new BinaryFormatter().Deserialize(file);
			}
		}
	}
}
