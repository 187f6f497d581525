/*
 * Runs a FileServerI over a temporary directory holding two files and reaches it two ways. local_
 * is the proxy the adapter returns, which shares its communicator and so takes the collocated
 * delegate; remote_ is built from a string on a second communicator and so takes the marshalled
 * one. The tests check file lists per partition, checksums, chunked compressed content, errors,
 * and shutdown by either path. Asynchronous results are read right after the call starts, so the
 * callbacks must have run by then. xUnit builds a fresh instance per test, so each test gets its
 * own directory and endpoint name.
 */
using System.IO;
using System.Linq;
using IcePatch2;
using Xunit;
using FileInfo = IcePatch2.FileInfo;

public class IcePatch2Tests : System.IDisposable
{
    private readonly string directory_ = Directory.CreateTempSubdirectory().FullName;
    private readonly string endpoint_ = System.Guid.NewGuid().ToString();
    private readonly Ice.ObjectAdapter adapter_;
    private readonly FileServerPrx remote_;
    private readonly FileServerPrx local_;

    public IcePatch2Tests()
    {
        // 4500 bytes: nine characters repeated 500 times.
        File.WriteAllText(Path.Combine(directory_, "a.txt"), string.Concat(Enumerable.Repeat("patch me ", 500)));
        Directory.CreateDirectory(Path.Combine(directory_, "sub"));
        File.WriteAllBytes(Path.Combine(directory_, "sub", "b.bin"), new byte[] { 1, 2, 3 });
        // Only b.bin gets UserExecute, so FileServerI marks it executable and a.txt not.
        File.SetUnixFileMode(Path.Combine(directory_, "sub", "b.bin"), UnixFileMode.UserRead | UnixFileMode.UserExecute);
        adapter_ = new Ice.Communicator().createObjectAdapter(endpoint_);
        // adapter_.add returns a proxy on the adapter's own communicator, so getDelegate__ later
        // picks the collocated delegate for local_.
        local_ = FileServerPrxHelper.uncheckedCast(adapter_.add(new Services.FileServerI(directory_), new Ice.Identity("FileServer")));
        // The admin servant holds adapter_, so its shutdown deactivates the very adapter serving
        // the files.
        adapter_.add(new Services.AdminI(adapter_), new Ice.Identity("Admin"));
        // The second communicator differs from the adapter's, so getDelegate__ picks the
        // marshalled delegate even though the endpoint matches.
        remote_ = FileServerPrxHelper.checkedCast(new Ice.Communicator().stringToProxy("FileServer:" + endpoint_));
    }

    public void Dispose()
    {
        Directory.Delete(directory_, true);
    }

    private class FileList : AMI_FileServer_getFileInfoSeq
    {
        public FileInfo[] files;
        public System.Exception failure;

        public override void ice_response(FileInfo[] ret__)
        {
            files = ret__;
        }

        public override void ice_exception(System.Exception ex)
        {
            failure = ex;
        }
    }

    private class Content : AMI_FileServer_getFileCompressed
    {
        public byte[] bytes;
        public System.Exception failure;

        public override void ice_response(byte[] ret__)
        {
            bytes = ret__;
        }

        public override void ice_exception(System.Exception ex)
        {
            failure = ex;
        }
    }

    /// <summary>
    /// Undoes the gzip compression FileServerI applies, so served content can be compared with the
    /// files on disk.
    /// </summary>
    private static byte[] decompress(byte[] compressed)
    {
        MemoryStream content = new MemoryStream();
        new System.IO.Compression.GZipStream(new MemoryStream(compressed), System.IO.Compression.CompressionMode.Decompress).CopyTo(content);
        return content.ToArray();
    }

    private FileInfo[] allFiles()
    {
        // Joins the four partitions. Each file falls in exactly one of them, since FileServerI
        // files it under checksum[0] % Partitions.
        return Enumerable.Range(0, Services.FileServerI.Partitions).SelectMany(p => remote_.getFileInfoSeq(p)).OrderBy(f => f.path).ToArray();
    }

    [Fact]
    public void FileListComesByBothForms()
    {
        FileInfo[] files = allFiles();
        // Paths are relative to the served directory and use /, so the nested file reads sub/b.bin
        // on any platform.
        Assert.Equal(new[] { "a.txt", "sub/b.bin" }, files.Select(f => f.path));
        Assert.Equal(System.Security.Cryptography.SHA1.HashData(new byte[] { 1, 2, 3 }), files[1].checksum);
        Assert.Equal((false, true), (files[0].executable, files[1].executable));
        // The partition FileServerI puts b.bin in, taken from the first byte of its SHA-1: a first
        // byte of, say, 158 would give 158 % 4 = 2.
        int partition = files[1].checksum[0] % Services.FileServerI.Partitions;
        FileList list = new FileList();
        // list.files is read on the next line, so the callback must have run before
        // getFileInfoSeq_async returns.
        remote_.getFileInfoSeq_async(list, partition);
        Assert.Contains("sub/b.bin", list.files.Select(f => f.path));
        Assert.Equal(remote_.getFileInfoSeq(partition).Select(f => f.path), list.files.Select(f => f.path));
    }

    [Fact]
    public void ChecksumsCoverPartitionsAndAllFiles()
    {
        byte[][] partitions = remote_.getChecksumSeq();
        Assert.Equal(Services.FileServerI.Partitions, partitions.Length);
        // The whole-set checksum is SHA-1 over the per-file checksums joined in path order.
        // allFiles sorts with the default comparer and FileServerI sorts ordinally; both put a.txt
        // before sub/b.bin, which this equality needs.
        Assert.Equal(System.Security.Cryptography.SHA1.HashData(allFiles().SelectMany(f => f.checksum).ToArray()), remote_.getChecksum());
        // Both delegates reach the same servant, so they must give equal bytes.
        Assert.Equal(local_.getChecksum(), remote_.getChecksum());
    }

    [Fact]
    public void FileContentComesInChunksByBothForms()
    {
        FileInfo file = allFiles()[0];
        MemoryStream compressed = new MemoryStream();
        // Asks for at most 100 bytes from the offset reached so far, until an empty chunk comes
        // back. FileServerI clamps both offset and count, so 250 compressed bytes would arrive as
        // 100, 100, 50 and then 0.
        for(byte[] chunk; (chunk = remote_.getFileCompressed(file.path, (int)compressed.Length, 100)).Length > 0;)
        {
            Assert.True(chunk.Length <= 100);
            compressed.Write(chunk);
        }
        // FileInfo.size is the compressed length, not the file's own, so it must equal the bytes
        // gathered.
        Assert.Equal(file.size, compressed.Length);
        Assert.Equal(File.ReadAllBytes(Path.Combine(directory_, "a.txt")), decompress(compressed.ToArray()));
        Content content = new Content();
        // 1000 exceeds the data and is clamped to what remains, so the whole compressed file
        // arrives in one chunk.
        remote_.getFileCompressed_async(content, "sub/b.bin", 0, 1000);
        Assert.Equal(new byte[] { 1, 2, 3 }, decompress(content.bytes));
        // Both paths compress the same three bytes with the same settings, and the test expects
        // identical output.
        Assert.Equal(content.bytes, local_.getFileCompressed("sub/b.bin", 0, 1000));
    }

    [Fact]
    public void ShutdownStopsTheServerRemotelyAndCollocated()
    {
        AdminPrx admin = AdminPrxHelper.checkedCast(new Ice.Communicator().stringToProxy("Admin:" + endpoint_));
        // admin comes from a second communicator, so its delegate is the marshalled AdminDelM_.
        Assert.IsType<AdminDelM_>(((Ice.ObjectPrxHelperBase)admin).getDelegate__());
        admin.shutdown();
        // Once the adapter is deactivated, both proxies are expected to be refused, collocated or
        // not.
        Assert.Throws<Ice.ConnectionRefusedException>(() => remote_.getChecksum());
        Assert.Throws<Ice.ConnectionRefusedException>(() => local_.getChecksum());

        // A fresh adapter under a new endpoint name, since the first one is now deactivated.
        Ice.ObjectAdapter adapter = new Ice.Communicator().createObjectAdapter(endpoint_ + ".2");
        FileServerPrx files = FileServerPrxHelper.uncheckedCast(adapter.add(new Services.FileServerI(directory_), new Ice.Identity("FileServer")));
        // Shows the new server answers before its own shutdown.
        files.getChecksum();
        AdminPrx localAdmin = AdminPrxHelper.uncheckedCast(adapter.add(new Services.AdminI(adapter), new Ice.Identity("Admin")));
        // localAdmin comes from adapter.add on the adapter's communicator, so its delegate is the
        // collocated AdminDelD_.
        Assert.IsType<AdminDelD_>(((Ice.ObjectPrxHelperBase)localAdmin).getDelegate__());
        localAdmin.shutdown();
        Assert.Throws<Ice.ConnectionRefusedException>(() => files.getChecksum());
    }

    [Fact]
    public void ErrorsReachTheCaller()
    {
        // Valid partitions run from 0 to Partitions - 1, so 4 here and -1 below are both refused.
        Assert.Throws<PartitionOutOfRangeException>(() => remote_.getFileInfoSeq(Services.FileServerI.Partitions));
        Assert.Throws<PartitionOutOfRangeException>(() => local_.getFileInfoSeq(-1));
        FileList list = new FileList();
        // The asynchronous form delivers the same exception through ice_exception instead of
        // throwing.
        remote_.getFileInfoSeq_async(list, -1);
        Assert.IsType<PartitionOutOfRangeException>(list.failure);

        // Reading the absent file fails, and the reason is built as cannot read plus the path and
        // the I/O message.
        Assert.Contains("missing.txt", Assert.Throws<FileAccessException>(() => remote_.getFileCompressed("missing.txt", 0, 10)).reason);
        // ../a.txt resolves to the parent of the served directory, so it fails the prefix check
        // before any read.
        Assert.Contains("outside", Assert.Throws<FileAccessException>(() => local_.getFileCompressed("../a.txt", 0, 10)).reason);
        Content content = new Content();
        // Path.Combine returns a rooted second argument as it stands, so /etc/passwd stays outside
        // the served directory and is refused.
        remote_.getFileCompressed_async(content, "/etc/passwd", 0, 10);
        Assert.IsType<FileAccessException>(content.failure);

        // uncheckedCast makes no call, so the mismatch shows only when the FileServer servant
        // meets shutdown. The exception carries that identity and operation.
        Ice.OperationNotExistException ex = Assert.Throws<Ice.OperationNotExistException>(() => AdminPrxHelper.uncheckedCast(local_).shutdown());
        Assert.Equal(("FileServer", "shutdown"), (ex.id.name, ex.operation));
        Assert.Throws<Ice.OperationNotExistException>(() => AdminPrxHelper.uncheckedCast(remote_).shutdown());
        // The server still answers after these failures. A gzip stream holds at least 18 bytes of
        // header and trailer, so asking for 3 gets exactly 3.
        Assert.Equal(3, remote_.getFileCompressed("sub/b.bin", 0, 3).Length);
    }
}
