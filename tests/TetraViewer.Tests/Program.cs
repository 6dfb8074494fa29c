using System.Threading;

namespace TetraViewer.Tests
{
    /// <summary>
    /// The test program's entry point: xunit's console runner, as its generated one calls it.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            int result = Xunit.Runner.InProc.SystemConsole.ConsoleRunner.Run(args).GetAwaiter().GetResult();
            // The runner leaves a task on the thread pool that starts a timer as Run returns; Mono
            // aborts with SIGABRT when it exits while that timer is being made, so let it start first.
            Thread.Sleep(500);
            return result;
        }
    }
}
