using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Text.RegularExpressions;
using Xunit;

// The scripts keep their state in statics, and runs set the environment: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game from its start on the commands a player types, in a load context of its own,
// so that each run begins with fresh statics, as a new process does
public class Run : AssemblyLoadContext {

	public string output;

	// What the start printed for each command, its logs and then its screen: screens[0] is the first screen
	public List<string> screens = new List<string>();
	StringWriter written = new StringWriter();
	int read;

	public Run (string prefs, string account, params string[] commands) {
		Environment.SetEnvironmentVariable("CYBERDROP_PREFS", prefs);
		Environment.SetEnvironmentVariable("CYBERDROP_ACCOUNT", account);
		Environment.SetEnvironmentVariable("CYBERDROP_SEED", "1");
		Console.SetIn(new Typed(this, string.Join("\n", commands)));
		Console.SetOut(written);
		LoadFromAssemblyName(new AssemblyName("CyberDrop")).EntryPoint.Invoke(null, new object[] { new string[0] });
		output = written.ToString();
		// Output after the last read belongs to the last command.
		if (read < output.Length)
			screens.Add(output.Substring(read));
	}

	// Gives the game one command a line; what was printed before it is the last command's
	class Typed : StringReader {

		Run run;

		public Typed (Run run, string commands) : base(commands) {
			this.run = run;
		}

		public override string ReadLine () {
			string printed = run.written.ToString();
			// The first read records the start screen; each later one records what the previous
			// command printed.
			run.screens.Add(printed.Substring(run.read));
			run.read = printed.Length;
			return base.ReadLine();
		}
	}

	static public string Prefs (params string[] lines) {
		// With no lines the file still exists, empty.
		string file = Path.GetTempFileName();
		File.WriteAllLines(file, lines);
		return file;
	}

	protected override Assembly Load (AssemblyName name) {
		string file = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
		return name.Name == "CyberDrop" || name.Name == "Stubs" ? LoadFromAssemblyPath(file) : null;
	}

	public Type Type (string name) {
		// This searches only the assemblies of this run; First throws if none has the type.
		return Assemblies.Select(assembly => assembly.GetType(name)).First(type => type != null);
	}

	// A static field of the game or of its stand-ins as the run left it
	public dynamic Static (string type, string field) {
		return Type(type).GetField(field, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
	}

	// The objects of that name in the scene that the run left
	public List<dynamic> Objects (string name) {
		List<dynamic> found = new List<dynamic>();
		foreach (dynamic item in (IEnumerable)Static("UnityEngine.Engine", "objects"))
			if (item.name == name)
				found.Add(item);
		return found;
	}

	// The numbers that follow the label on the screen
	static public float Number (string screen, string label) {
		// The label must begin a line; with no match, the empty group makes float.Parse throw.
		return float.Parse(Regex.Match(screen, "^" + label + " ?([-0-9.]+)", RegexOptions.Multiline).Groups[1].Value);
	}
}
