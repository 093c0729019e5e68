using System;
using Xunit;
using Xunit.Runner.InProc.SystemConsole;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Branevik.WelmeLix.Tests
{
    /// <summary>
    /// Runs xunit's console runner without ConsoleRunner.Run's delayed exit check, whose Task.Delay
    /// at shutdown makes Mono abort now and then.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            using (var runner = new ConsoleRunner(args))
            {
                return runner.EntryPoint().GetAwaiter().GetResult();
            }
        }
    }
}
