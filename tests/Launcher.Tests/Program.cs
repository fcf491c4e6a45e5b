using System;
using System.Runtime.InteropServices;

namespace Launcher.Tests
{
    /// <summary>
    /// The test exe's entry point: xunit's console runner, then the process ends with its result at
    /// once. Mono 6.8's own shutdown sometimes crashes on the runner's leftover timer threads after
    /// every test has run, which would turn a passing run into a failure.
    /// </summary>
    static class Program
    {
        [DllImport("libc")]
        static extern void _exit(int status);

        static int Main(string[] args)
        {
            int result = Xunit.Runner.InProc.SystemConsole.ConsoleRunner.Run(args).GetAwaiter().GetResult();
            Console.Out.Flush();
            Console.Error.Flush();
            _exit(result);
            return result;
        }
    }
}
