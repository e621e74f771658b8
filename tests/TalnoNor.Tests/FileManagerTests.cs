/*
 * Exercises FileManager's report and log helpers and the MD5 class against files in a temporary
 * folder made for each test. Most tests build a LogFile with SampleLog, send it through a write or
 * read path, and check it with AssertSameAsSample. The rest check that unreadable, missing or odd
 * inputs come back as null or unchanged. The constructor creates the folder and Dispose deletes it
 * with everything inside, so no test depends on files left behind by another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using TalnoNor.Manager;
using WGDevTools.model;
using Xunit;

namespace TalnoNor.Tests
{
    public class FileManagerTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so the GUID gives every test its own folder
        /// in the temp directory and repeated runs do not collide.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "talnonor-" + Guid.NewGuid().ToString("N"));

        public FileManagerTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // The delete is recursive because tests leave files and subfolders such as netreports
            // behind.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A fresh LogFile is built on each call, so a test that changes one copy cannot alter the
        /// expected values.
        /// </summary>
        static LogFile SampleLog()
        {
            return new LogFile
            {
                TalnoNorLog = "[check started]" + Environment.NewLine,
                ClientName = "WorldOfTanks",
                ClientRegion = "RU",
                ClientIsChecked = false,
                FileModified = @"res\packages\a.pkg" + Environment.NewLine,
                DictDampsWows = new Dictionary<string, byte[]> { { "1.dmp", new byte[] { 1, 2, 3 } } }
            };
        }

        static void AssertSameAsSample(LogFile actual)
        {
            LogFile expected = SampleLog();
            Assert.NotNull(actual);
            Assert.Equal(expected.TalnoNorLog, actual.TalnoNorLog);
            Assert.Equal(expected.ClientName, actual.ClientName);
            Assert.Equal(expected.ClientRegion, actual.ClientRegion);
            Assert.Equal(false, actual.ClientIsChecked);
            Assert.Equal(expected.FileModified, actual.FileModified);
            Assert.Equal(new byte[] { 1, 2, 3 }, actual.DictDampsWows["1.dmp"]);
            // The sample never sets PythonLog, so if it is still null after a round trip, the
            // round trip added no data.
            Assert.Null(actual.PythonLog);
        }

        [Fact]
        public void PackedReportReadsBackFromItsFileAndFromAZip()
        {
            // The netreports subfolder is not created here, so the pack call has to create it for
            // the reads below to find the file.
            string report = Path.Combine(folder, "netreports", "127.0.0.1(01.01.26).evretia");
            FileManager.PackReportsToGzip(SampleLog(), report);

            AssertSameAsSample(FileManager.GetDataFromGzipLog(report));
            // The report is read a second time with the second argument true, and that read must
            // give the same LogFile for a report written by this build.
            AssertSameAsSample(FileManager.GetDataFromGzipLog(report, true));

            string zip = Path.Combine(folder, "report.zip");
            // The zip holds an unrelated entry first, so GetDataFromZipFile has to pick the entry
            // by its .evretia ending and not simply take the first one.
            using (var archive = new ZipArchive(File.Create(zip), ZipArchiveMode.Create))
            {
                using (var writer = new StreamWriter(archive.CreateEntry("readme.txt").Open()))
                {
                    writer.Write("screenshots and replays");
                }
                using (Stream entry = archive.CreateEntry("report-2026.evretia").Open())
                using (Stream packed = File.OpenRead(report))
                {
                    // The gzip bytes are copied unchanged, so the entry holds exactly what
                    // PackReportsToGzip wrote.
                    packed.CopyTo(entry);
                }
            }
            AssertSameAsSample(FileManager.GetDataFromZipFile(zip, ".evretia", true));
        }

        [Fact]
        public void UnreadableReportsGiveNull()
        {
            string notReport = Path.Combine(folder, "broken.evretia");
            File.WriteAllText(notReport, "not a report");
            // A plain text file is not gzip data and a missing file cannot be opened; both must
            // come back as null instead of throwing.
            Assert.Null(FileManager.GetDataFromGzipLog(notReport, true));
            Assert.Null(FileManager.GetDataFromGzipLog(Path.Combine(folder, "missing.evretia")));

            string zip = Path.Combine(folder, "empty.zip");
            using (var archive = new ZipArchive(File.Create(zip), ZipArchiveMode.Create))
            {
                // This entry has no .evretia ending and no content, so the archive holds nothing
                // to read.
                archive.CreateEntry("readme.txt");
            }
            Assert.Null(FileManager.GetDataFromZipFile(zip, ".evretia", true));
        }

        /// <summary>
        /// A report of another build of the tool, whose log type lives elsewhere.
        /// </summary>
        [Serializable]
        class OtherBuildLogFile
        {
            public string TalnoNorLog { get; set; }
            public string ClientName { get; set; }
        }

        [Fact]
        public void ReportOfAnotherBuildOpensOnlyWithTheBinder()
        {
            string report = Path.Combine(folder, "other.evretia");
            using (var file = File.Create(report))
            using (var gzip = new GZipStream(file, CompressionMode.Compress))
            {
                // The report is written with BinaryFormatter directly, so the stream names this
                // test's nested type and not LogFile.
                new BinaryFormatter().Serialize(gzip, new OtherBuildLogFile { TalnoNorLog = "old log", ClientName = "WorldOfWarships" });
            }

            // With true, the read must turn the nested type into a LogFile that keeps both values;
            // the plain read below must give null for the same file.
            LogFile log = FileManager.GetDataFromGzipLog(report, true);
            Assert.Equal("old log", log.TalnoNorLog);
            Assert.Equal("WorldOfWarships", log.ClientName);
            Assert.Null(FileManager.GetDataFromGzipLog(report));
        }

        [Fact]
        public void ReadLogsFromDirectoryJoinsOnlyMatchingFiles()
        {
            // The files are written out of name order, b.log before a.log, to show that the joined
            // text follows the names and not the order of creation.
            File.WriteAllText(Path.Combine(folder, "b.log"), "second", Encoding.UTF8);
            File.WriteAllText(Path.Combine(folder, "a.log"), "first", Encoding.UTF8);
            File.WriteAllText(Path.Combine(folder, "a.txt"), "not a log", Encoding.UTF8);

            string joined = FileManager.ReadLogsFromDirectory(folder, "*.log", Encoding.UTF8);

            string nl = Environment.NewLine;
            // Each file becomes its name in -[ ]- brackets, then its text, then a dashed line,
            // each followed by a newline; the *.log pattern leaves a.txt out.
            Assert.Equal("-[a.log]-" + nl + "first" + nl + "-----------" + nl + "-[b.log]-" + nl + "second" + nl + "-----------" + nl, joined);
            // A missing folder and a missing file both give null, not an empty string.
            Assert.Null(FileManager.ReadLogsFromDirectory(Path.Combine(folder, "none"), "*.log", Encoding.UTF8));
            Assert.Null(FileManager.ReadStringFromFile(Path.Combine(folder, "none.log"), Encoding.UTF8));
        }

        [Fact]
        public void CutLargeStringKeepsTheEndFromASeparator()
        {
            const string sep = "/-----";
            // The text is 49 characters long: 11 + 6 + 14 + 6 + 12.
            string text = "old session" + sep + "middle session" + sep + "last session";
            var log = new LogFile();

            // When the limit equals the length, nothing is cut and the log is left untouched.
            Assert.Equal(text, FileManager.CutLargeString(text, text.Length, sep, log));
            Assert.Null(log.TalnoNorLog);

            // At a limit of 30, the tail from the first separator would be 38 characters, which is
            // too long, so the result starts at the last separator and is 18 characters; the cut
            // is noted in the log along with the original length of 49.
            string cut = FileManager.CutLargeString(text, 30, sep, log);
            Assert.Equal(sep + "last session", cut);
            Assert.Contains(text.Length.ToString(), log.TalnoNorLog);
        }

        [Fact]
        public void DeleteMailFromPrefHidesAddresses()
        {
            // A tab-padded address sits inside the login element, next to an element that has to
            // come through.
            string pref = "<root><login>\tplayer.one+x@mail.example.ru\t</login><server>ru1</server></root>";
            string shown = FileManager.DeleteMailFromPref(pref);
            // The test only checks that the @ is gone; the server element must stay unchanged.
            Assert.DoesNotContain("@", shown);
            Assert.Contains("<server>ru1</server>", shown);
        }

        [Fact]
        public void HashesOfLocalFilesMatchTheirKnownDigests()
        {
            string file = Path.Combine(folder, "abc.pkg");
            File.WriteAllText(file, "abc", Encoding.ASCII);
            // The file holds the three ASCII bytes abc, so both hashes cover exactly those bytes
            // and are written as lowercase hex with no separators.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", TalnoNor.Manager.MD5.GetFilesMd5Hash(file));
            Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", TalnoNor.Manager.MD5.GetFilesSha1Hash(file));
        }
    }
}
