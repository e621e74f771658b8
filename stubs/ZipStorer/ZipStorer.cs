// Replacement for ZipStorer, the small third-party zip class that TalnoNor carries as source and
// that NuGet doesn't serve here: only the members that TalnoNor calls, written from its callers,
// handing the work on to System.IO.Compression's ZipArchive.
using System.Collections.Generic;
using System.Text;
using System.Threading;
using TalnoNor.Model.Client;

namespace System.IO.Compression
{
    /// <summary>
    /// Writes a new zip file (Create, AddFile) or reads one (Open, ReadCentralDir, ExtractFile).
    /// </summary>
    public class ZipStorer : IDisposable
    {
        public enum Compression
        {
            Deflate
        }

        /// <summary>
        /// An entry of an opened zip, named by its path inside the zip.
        /// </summary>
        public class ZipFileEntry
        {
            public string FilenameInZip { get; internal set; }
            internal ZipArchiveEntry Entry { get; set; }
        }

        /// <summary>
        /// Entry names are written in UTF-8 when set, else in the zip format's code page 437. Read
        /// when the first file is added.
        /// </summary>
        public bool EncodeUTF8 { get; set; }

        private Stream stream;
        private ZipArchive archive;
        private CancellationToken cancelToken;

        public static ZipStorer Create(string filename, string comment, CancellationToken cancelToken)
        {
            return new ZipStorer { stream = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite), cancelToken = cancelToken };
        }

        public static ZipStorer Open(Stream stream, FileAccess access)
        {
            return new ZipStorer { stream = stream, archive = new ZipArchive(stream, access == FileAccess.Read ? ZipArchiveMode.Read : ZipArchiveMode.Update, true) };
        }

        /// <summary>
        /// Adds the file at pathname as filenameInZip, showing in view how much of it is copied.
        /// Stops copying when the token given to Create is cancelled.
        /// </summary>
        public void AddFile(Compression method, string pathname, string filenameInZip, string comment, ViewParam view)
        {
            if (archive == null)
            {
                archive = new ZipArchive(stream, ZipArchiveMode.Create, true, EncodeUTF8 ? Encoding.UTF8 : Encoding.GetEncoding(437));
            }
            ZipArchiveEntry entry = archive.CreateEntry(filenameInZip.Replace('\\', '/'), CompressionLevel.Optimal);
            using (Stream source = File.OpenRead(pathname))
            using (Stream target = entry.Open())
            {
                byte[] buffer = new byte[81920];
                long done = 0;
                int read;
                while (!cancelToken.IsCancellationRequested && (read = source.Read(buffer, 0, buffer.Length)) > 0)
                {
                    target.Write(buffer, 0, read);
                    done += read;
                    if (view != null && source.Length > 0)
                    {
                        view.ProgressValue = 100.0 * done / source.Length;
                    }
                }
            }
        }

        public List<ZipFileEntry> ReadCentralDir()
        {
            var entries = new List<ZipFileEntry>();
            foreach (ZipArchiveEntry entry in archive.Entries)
            {
                entries.Add(new ZipFileEntry { FilenameInZip = entry.FullName, Entry = entry });
            }
            return entries;
        }

        /// <summary>
        /// Writes the entry to filename, making its folder first. A folder entry writes nothing.
        /// </summary>
        public void ExtractFile(ZipFileEntry entry, string filename)
        {
            if (string.IsNullOrEmpty(entry.Entry.Name))
            {
                return;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(filename));
            using (Stream source = entry.Entry.Open())
            using (Stream target = File.Create(filename))
            {
                source.CopyTo(target);
            }
        }

        public void Dispose()
        {
            if (archive != null)
            {
                archive.Dispose();
                archive = null;
            }
            if (stream != null)
            {
                stream.Dispose();
                stream = null;
            }
        }
    }
}
