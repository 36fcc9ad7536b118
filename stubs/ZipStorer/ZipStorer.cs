// Stand-in for the outside single-file zip library, which is not served here: the members the
// client calls (open for reading, list the entries, extract one, close), handing the work on to
// System.IO.Compression.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

public class ZipStorer
{
    public class ZipFileEntry
    {
        public string FilenameInZip;
        public long FileSize;
        internal ZipArchiveEntry Entry;
        public override string ToString() { return FilenameInZip; }
    }

    private ZipArchive archive;

    public static ZipStorer Open(string filename, FileAccess access)
    {
        Stream stream = new FileStream(filename, FileMode.Open, access == FileAccess.Read ? FileAccess.Read : FileAccess.ReadWrite);
        return new ZipStorer { archive = new ZipArchive(stream, access == FileAccess.Read ? ZipArchiveMode.Read : ZipArchiveMode.Update) };
    }

    public List<ZipFileEntry> ReadCentralDir()
    {
        List<ZipFileEntry> result = new List<ZipFileEntry>();
        foreach (ZipArchiveEntry e in archive.Entries)
        {
            result.Add(new ZipFileEntry { FilenameInZip = e.FullName, FileSize = e.Length, Entry = e });
        }
        return result;
    }

    public bool ExtractFile(ZipFileEntry entry, string filename)
    {
        string dir = Path.GetDirectoryName(filename);
        if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
        if (filename.EndsWith("/") || filename.EndsWith("\\"))
        {
            return true;
        }
        entry.Entry.ExtractToFile(filename, true);
        return true;
    }

    public void Close()
    {
        archive.Dispose();
    }
}
