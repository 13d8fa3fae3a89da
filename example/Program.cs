using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game at scene 0 and plays a session: one command a line, from the file named on the
/// command line ("-" for standard input), else from session.txt beside the program. Progress is
/// saved in the folder savedata of the working directory.
/// </summary>
static class Program
{
    static int Main(string[] args)
    {
        string session = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "session.txt");
        string data = Path.GetFullPath("savedata");
        Directory.CreateDirectory(data);
        Host.echo = true;
        Console.WriteLine("-- data folder " + data);
        Commands.Launch(data);
        TextReader input = session == "-" ? Console.In : new StreamReader(session);
        for (string line; (line = input.ReadLine()) != null;) Commands.Execute(line);
        Host.Quit();
        Console.WriteLine("-- quit: " + string.Join(", ", Directory.GetFiles(data)));
        return Host.errors.Count == 0 ? 0 : 1;
    }
}
