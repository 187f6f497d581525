// Stand-in for the patch file server: serves the regular files under one directory, and an admin object that stops it.
namespace Services
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using IcePatch2;
    using FileInfo = IcePatch2.FileInfo;

    public class FileServerI : FileServerDisp_
    {
        /// <summary>
        /// This stub has four partitions, picked by the first checksum byte modulo four. IcePatch2
        /// has 256, one for each value of that byte.
        /// </summary>
        public const int Partitions = 4;

        private readonly string directory_;
        private readonly FileInfo[] files_;

        public FileServerI(string directory)
        {
            directory_ = Path.GetFullPath(directory);
            files_ = Directory.EnumerateFiles(directory_, "*", SearchOption.AllDirectories).Select(file =>
            {
                byte[] content = File.ReadAllBytes(file);
                return new FileInfo
                {
                    path = Path.GetRelativePath(directory_, file).Replace(Path.DirectorySeparatorChar, '/'),
                    checksum = SHA1.HashData(content),
                    size = compress(content).Length,
                    executable = (File.GetUnixFileMode(file) & System.IO.UnixFileMode.UserExecute) != 0
                };
            }).OrderBy(info => info.path, System.StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// This stub compresses with gzip, while IcePatch2 serves bzip2 data.
        /// </summary>
        private static byte[] compress(byte[] content)
        {
            using MemoryStream compressed = new MemoryStream();
            using(System.IO.Compression.GZipStream gzip = new System.IO.Compression.GZipStream(compressed, System.IO.Compression.CompressionLevel.Optimal))
            {
                gzip.Write(content);
            }
            return compressed.ToArray();
        }

        private static byte[] checksum(IEnumerable<FileInfo> files)
        {
            return SHA1.HashData(files.SelectMany(info => info.checksum).ToArray());
        }

        public override FileInfo[] getFileInfoSeq(int partition, Ice.Current current__)
        {
            if(partition < 0 || partition >= Partitions)
            {
                throw new PartitionOutOfRangeException();
            }
            return files_.Where(info => info.checksum[0] % Partitions == partition).ToArray();
        }

        public override byte[][] getChecksumSeq(Ice.Current current__)
        {
            return Enumerable.Range(0, Partitions).Select(partition => checksum(getFileInfoSeq(partition, current__))).ToArray();
        }

        public override byte[] getChecksum(Ice.Current current__)
        {
            return checksum(files_);
        }

        public override void getFileCompressed_async(AMD_FileServer_getFileCompressed cb__, string path, int pos, int num, Ice.Current current__)
        {
            string file = Path.GetFullPath(Path.Combine(directory_, path));
            if(!file.StartsWith(directory_ + Path.DirectorySeparatorChar))
            {
                cb__.ice_exception(new FileAccessException { reason = path + " is outside the served directory" });
                return;
            }
            byte[] compressed;
            try
            {
                compressed = compress(File.ReadAllBytes(file));
            }
            catch(System.Exception ex) when(ex is IOException || ex is System.UnauthorizedAccessException)
            {
                cb__.ice_exception(new FileAccessException { reason = "cannot read " + path + ": " + ex.Message });
                return;
            }
            pos = System.Math.Clamp(pos, 0, compressed.Length);
            cb__.ice_response(compressed[pos..(pos + System.Math.Clamp(num, 0, compressed.Length - pos))]);
        }
    }

    public class AdminI : AdminDisp_
    {
        private readonly Ice.ObjectAdapter adapter_;

        public AdminI(Ice.ObjectAdapter fileServerAdapter)
        {
            adapter_ = fileServerAdapter;
        }

        public override void shutdown(Ice.Current current__)
        {
            adapter_.deactivate();
        }
    }
}
