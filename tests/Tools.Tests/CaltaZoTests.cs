using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tools.Tests
{
    public class CaltaZoTests
    {
        /// <summary>
        /// Printed on wrong arguments; the tests look for it to tell a refused run from a working
        /// one.
        /// </summary>
        const string Help = "Welcome to JALDANIX memory writing tool";

        [Fact]
        public void AllocatesTheGivenMegabytesHoldsThemAndFreesThem()
        {
            // The asserted output shows that -t 1 is held as 1000 ms.
            var run = Programs.Run("CaltaZo.exe", "-mb 3 -t 1 -v 1", 60);

            Assert.Contains("Finished allocating 3 MB memory.", run.Output);
            Assert.Contains("Keeping memory for another: 1000 ms", run.Output);
            Assert.Contains("All allocated memory freed.", run.Output);
        }

        [Fact]
        public void AutomaticAmountIsThePercentageOfTheAvailableMemory()
        {
            // A line such as "MemAvailable:   8192000 kB" splits into parts; after dropping the
            // empty ones, part 1 is the kB figure, and /1024 gives 8000 MB.
            long availableMb = long.Parse(File.ReadAllLines("/proc/meminfo").First(l => l.StartsWith("MemAvailable:")).Split(' ').Where(p => p != "").ElementAt(1)) / 1024;

            var run = Programs.Run("CaltaZo.exe", "-p 0.1 -a 1 -t 0 -v 1", 60);

            long allocated = long.Parse(Regex.Match(run.Output, @"Finished allocating (\d+) MB").Groups[1].Value);
            // A factor of two either side of 0.1%: with 16000 MB available, 8 to 32 MB passes,
            // since the free memory moves between the read and the run.
            Assert.InRange(allocated, availableMb / 2000, availableMb / 500);
        }

        [Fact]
        public void AmountDetectedAutomaticallyIgnoresMb()
        {
            var run = Programs.Run("CaltaZo.exe", "-p 0.1 -a 1 -mb 5 -t 0", 60);

            Assert.Contains("The available memory is automatically detected, skipping the set method", run.Output);
            Assert.DoesNotContain(Help, run.Output);
        }

        [Theory]
        [InlineData("-mb 3")]             // fewer than two pairs
        [InlineData("-mb 3 -t 1 -v")]     // odd count
        [InlineData("-mb 3 -x 1")]        // unknown option
        [InlineData("-mb 0 -t 1")]        // below the minimum of 1 MB
        public void WrongArgumentsGiveHelpAndAllocateNothing(string args)
        {
            var run = Programs.Run("CaltaZo.exe", args, 60);

            Assert.Contains(Help, run.Output);
            Assert.DoesNotContain("Finished allocating", run.Output);
        }
    }
}
