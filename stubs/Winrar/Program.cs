// Stand-in for WinRAR that reads zip archives only. It takes the one call the updater makes,
// `e <archive> <folder>`, and extracts every file of the archive straight into the folder,
// without the archive's inner folders, replacing files that are already there.
using System.IO.Compression;

if (args.Length != 3 || args[0] != "e")
{
    Console.Error.WriteLine("usage: Winrar e <archive> <folder>");
    return 1;
}
using ZipArchive archive = ZipFile.OpenRead(args[1]);
foreach (ZipArchiveEntry entry in archive.Entries)
{
    if (entry.Name != "")
        entry.ExtractToFile(Path.Combine(args[2], entry.Name), true);
}
return 0;
