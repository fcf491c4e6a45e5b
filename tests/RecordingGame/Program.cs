using System;
using System.IO;

// A test's own game (copied as Game.exe, update.exe, ...): appends its name, arguments and working
// folder to the file that GAME_RECORD names.
static class Program
{
    static void Main(string[] args)
    {
        string name = Path.GetFileName(typeof(Program).Assembly.Location);
        File.AppendAllText(Environment.GetEnvironmentVariable("GAME_RECORD"),
            name + "|" + string.Join(" ", args) + "|" + Directory.GetCurrentDirectory() + Environment.NewLine);
    }
}
