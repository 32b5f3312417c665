using System.IO;
using Login.Libraries.Reader;
using Xunit;

namespace Login.Libraries.Tests
{
    public class IniReaderTests
    {
        private static string NewIniPath()
        {
            // Each test gets its own folder, and Settings.ini does not exist in it yet.
            string dir = Path.Combine(Path.GetTempPath(), "initest_" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, "Settings.ini");
        }

        [Fact]
        public void WritesANewFileAndReadsItBack()
        {
            string file = NewIniPath();
            // Writing to a missing file creates it.
            VSIIniReader.WriteValue("Analyzer", "VSIShare", @"\\server\share", file);
            VSIIniReader.WriteValue("Analyzer", "DialogSize", "800x600", file);
            VSIIniReader.WriteValue("Launcher", "Name", "L1", file);

            Assert.Equal(@"\\server\share", VSIIniReader.GetValue("Analyzer", "VSIShare", file));
            // Section and key names match regardless of case.
            Assert.Equal("800x600", VSIIniReader.GetValue("analyzer", "DIALOGSIZE", file));
            // Sections and keys come back in the order they were first written.
            Assert.Equal(new[] { "Analyzer", "Launcher" }, VSIIniReader.GetSections(file).ToArray());
            Assert.Equal(new[] { "VSIShare", "DialogSize" }, VSIIniReader.GetKeys(file, "ANALYZER"));
        }

        [Fact]
        public void ALineWithoutAnEqualsSignIsNoKey()
        {
            string file = NewIniPath();
            File.WriteAllText(file, "[Library]\r\nWord=1\r\nnoequals\r\nExcel=2\r\n");
            // The line without '=' is skipped, and keys after it are still found.
            Assert.Equal(new[] { "Word", "Excel" }, VSIIniReader.GetKeys(file, "Library"));
        }

        [Fact]
        public void MissingKeysGiveTheDefault()
        {
            string file = NewIniPath();
            File.WriteAllText(file, "[VSI]\r\nLanguage=en\r\n");
            // With no default given, a missing key gives an empty string; a missing key, section
            // or file gives the default when one is passed.
            Assert.Equal("", VSIIniReader.GetValue("VSI", "Missing", file));
            Assert.Equal("fallback", VSIIniReader.GetValue("VSI", "Missing", file, "fallback"));
            Assert.Equal("fallback", VSIIniReader.GetValue("NoSection", "Language", file, "fallback"));
            Assert.Equal("fallback", VSIIniReader.GetValue("VSI", "Language", file + ".none", "fallback"));
        }

        [Fact]
        public void WritingReplacesAValueAndKeepsTheRestOfTheSection()
        {
            string file = NewIniPath();
            File.WriteAllText(file, "; comment\r\n[Multipliers4]\r\nA = 1\r\nB=2\r\n\r\n[Other]\r\nC=3\r\n");
            // "A = 1" matches despite its spaces. An existing key written under another case is
            // replaced in place and takes the written spelling, so A becomes a.
            VSIIniReader.WriteValue("multipliers4", "a", "10", file);
            // A new key is appended to the end of its section, and the following section keeps its
            // values.
            VSIIniReader.WriteValue("Multipliers4", "D", "4", file);

            Assert.Equal("10", VSIIniReader.GetValue("Multipliers4", "A", file));
            Assert.Equal(new[] { "a", "B", "D" }, VSIIniReader.GetKeys(file, "Multipliers4"));
            Assert.Equal("3", VSIIniReader.GetValue("Other", "C", file));
        }

        [Fact]
        public void NullValueDeletesTheKeyAndNullKeyTheSection()
        {
            string file = NewIniPath();
            VSIIniReader.WriteValue("S1", "K1", "v", file);
            VSIIniReader.WriteValue("S1", "K2", "w", file);
            VSIIniReader.WriteValue("S2", "K", "x", file);

            // A null value removes only that key, and a null key removes the whole section.
            VSIIniReader.WriteValue("S1", "K1", null, file);
            Assert.Equal(new[] { "K2" }, VSIIniReader.GetKeys(file, "S1"));
            VSIIniReader.WriteValue("S1", null, null, file);
            Assert.Equal(new[] { "S2" }, VSIIniReader.GetSections(file).ToArray());
        }
    }
}
