/*
 * Entry point: builds the command-line starter, prepares the test from the arguments, and starts
 * it only if preparation marked it ready.
 */
namespace VSI_Managment_Suite_Console
{
    class Program
    {
        static void Main(string[] args)
        {
            CommandLineTestStart commandLineTestStart = new CommandLineTestStart(args);
            commandLineTestStart.PrepareTest();
            if (commandLineTestStart.TestReadyToStart)
            {
                commandLineTestStart.StartTest();
            }
        }
    }
}
