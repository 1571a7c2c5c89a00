/*
 * Writes values with IniHelper into a uniquely named file in the temp folder and reads them back.
 * The tests cover typed round trips, the passed default for absent keys or sections, listing and
 * deleting sections and keys, and the exception from a non-numeric integer. Every test instance
 * builds its own file name from a new Guid and Dispose deletes that file, so no two tests share
 * ini state.
 */
using System;
using System.IO;
using Xunit;

namespace Avatar.Tests
{
    // IniHelper round trips through the kernel32 stand-in, on a temporary file.
    public class IniHelperTests : IDisposable
    {
        /// <summary>
        /// Guid format "N" gives 32 hex digits without hyphens, so each test instance gets a file
        /// name no other run uses.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "ini_" + Guid.NewGuid().ToString("N") + ".ini");

        public void Dispose() { if (File.Exists(file)) File.Delete(file); }

        [Fact]
        public void ValuesRoundTripAndMissingKeysGiveTheDefault()
        {
            IniHelper.WriteString("Main", "Name", "单据", file);
            IniHelper.WriteBoolean("Main", "CanEditDate", true, file);
            IniHelper.WriteInt("Other", "Rows", 42, file);
            // Section and key are read back in a different letter case than they were written, so
            // the lookup must ignore case; the Chinese value checks that non-ASCII text survives
            // the round trip.
            Assert.Equal("单据", IniHelper.GetString("MAIN", "name", "", file));
            Assert.True(IniHelper.GetBoolean("Main", "CanEditDate", false, file));
            Assert.Equal(42, IniHelper.GetInt("Other", "Rows", 0, file));
            Assert.Equal("x", IniHelper.GetString("Main", "Nothing", "x", file));
            // A whole missing section also yields the passed default, here -1.
            Assert.Equal(-1, IniHelper.GetInt("Nowhere", "Rows", -1, file));
        }

        [Fact]
        public void SectionsAndKeysAreListedAndDeleted()
        {
            IniHelper.WriteString("A", "k1", "1", file);
            IniHelper.WriteString("A", "k2", "2", file);
            IniHelper.WriteString("B", "k3", "3", file);
            // Sections and keys come back in the order in which they were first written.
            Assert.Equal(new[] { "A", "B" }, IniHelper.GetAllSections(file));
            Assert.Equal(new[] { "k1", "k2" }, IniHelper.GetAllKeys("A", file));
            IniHelper.DeleteKey("A", "k1", file);
            Assert.Equal(new[] { "k2" }, IniHelper.GetAllKeys("A", file));
            IniHelper.ClearSection("B", file);
            Assert.Equal(new[] { "A" }, IniHelper.GetAllSections(file));
            IniHelper.ClearAllSection(file);
            Assert.Empty(IniHelper.GetAllSections(file));
        }

        [Fact]
        public void NonNumericIntThrows()
        {
            IniHelper.WriteString("Main", "Rows", "abc", file);
            // GetInt must throw here rather than fall back to the default 0 when the stored text
            // is not a number.
            Assert.ThrowsAny<Exception>(() => IniHelper.GetInt("Main", "Rows", 0, file));
        }
    }
}
