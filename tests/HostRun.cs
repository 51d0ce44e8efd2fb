using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.Json;

/// <summary>Starts the Host as a user does, feeds it an input script and returns what it printed.</summary>
public sealed class HostRun : IDisposable
{
	public readonly string Prefs = Path.Combine(Path.GetTempPath(), "fish-test-" + Guid.NewGuid().ToString("N") + ".prefs");

	public string Run(string script, params string[] args)
	{
		var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
		start.ArgumentList.Add("--prefs");
		start.ArgumentList.Add(Prefs);
		foreach (string a in args)
			start.ArgumentList.Add(a);
		using Process host = Process.Start(start);
		host.StandardInput.Write(script);
		host.StandardInput.Close();
		var error = host.StandardError.ReadToEndAsync();
		string output = host.StandardOutput.ReadToEnd();
		host.WaitForExit();
		return output + error.Result;
	}

	/// <summary>One save (e.g. "SettingsSave") as the last run left it in the prefs file.</summary>
	public string Saved(string key)
	{
		return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Prefs))[key];
	}

	public void Dispose()
	{
		File.Delete(Prefs);
	}
}
