// Plays the patch file server, the topic service and their client in one process: the servers in one communicator each, the client in another.
using System;
using System.Linq;
using IcePatch2;
using IceStorm;

if(args.Length < 3)
{
    Console.Error.WriteLine("usage: Example <directory> <topic> <topic> [<topic>...]");
    return 1;
}
Ice.Communicator client = new Ice.Communicator();

// Each server gets its own communicator. The client reaches this adapter only through the name
// after the last colon of a proxy string, as in FileServer:IcePatch2 below.
Ice.ObjectAdapter patchAdapter = new Ice.Communicator().createObjectAdapter("IcePatch2");
patchAdapter.add(new Services.FileServerI(args[0]), new Ice.Identity("FileServer"));
patchAdapter.add(new Services.AdminI(patchAdapter), new Ice.Identity("Admin"));

FileServerPrx fileServer = FileServerPrxHelper.checkedCast(client.stringToProxy("FileServer:IcePatch2"));
FileList list = new FileList();
// The partition count is taken as the number of checksums getChecksumSeq returns, so partitions
// run from 0 to that count minus one.
int partitions = fileServer.getChecksumSeq().Length;
for(int partition = 0; partition < partitions; ++partition)
{
    // list.files is read right after this loop, so it holds every result only if each callback has
    // run by the time its _async call returns.
    fileServer.getFileInfoSeq_async(list, partition);
}
if(list.files.Count > 0)
{
    FileInfo file = list.files.MaxBy(info => info.size);
    System.IO.MemoryStream compressed = new System.IO.MemoryStream();
    int chunks = 0;
    // Each request starts at the number of compressed bytes already received, and the loop stops
    // at the first empty chunk. If replies carry up to 1024 bytes, 2500 compressed bytes are
    // fetched at 0, 1024 and 2048, the empty reply at 2500 ends the loop, and chunks is 3.
    for(byte[] chunk; (chunk = fileServer.getFileCompressed(file.path, (int)compressed.Length, 1024)).Length > 0; ++chunks)
    {
        compressed.Write(chunk);
    }
    // Rewinds the buffer so GZipStream reads the chunks from the start; left at the end, it would
    // find nothing to decompress.
    compressed.Position = 0;
    System.IO.MemoryStream content = new System.IO.MemoryStream();
    new System.IO.Compression.GZipStream(compressed, System.IO.Compression.CompressionMode.Decompress).CopyTo(content);
    Console.WriteLine("fetched " + file.path + " in " + chunks + " chunks: " + content.Length + " bytes, " +
                      new System.IO.FileInfo(System.IO.Path.Combine(args[0], file.path)).Length + " on disk");
}
Console.WriteLine("overall checksum " + Convert.ToHexString(fileServer.getChecksum()));
// Asks for partition number partitions, one past the last. Its outcome arrives through FileList
// rather than being thrown here.
fileServer.getFileInfoSeq_async(list, partitions);

AdminPrxHelper.uncheckedCast(client.stringToProxy("Admin:IcePatch2")).shutdown();
try
{
    fileServer.getChecksum();
}
catch(Ice.LocalException ex)
{
    Console.WriteLine("after shutdown the file server no longer answers: " + ex.Message);
}


Ice.ObjectAdapter adapter = new Ice.Communicator().createObjectAdapter("IceStorm");
adapter.add(new Services.TopicManagerI(), new Ice.Identity("TopicManager"));
TopicManagerPrx manager = TopicManagerPrxHelper.checkedCast(client.stringToProxy("TopicManager:IceStorm"));
foreach(string name in args[1..])
{
    manager.create(name);
}
foreach(System.Collections.DictionaryEntry e in manager.retrieveAll())
{
    Console.WriteLine("topic " + e.Key + " at " + e.Value);
}

TopicPrx first = manager.retrieve(args[1]);
TopicPrx second = manager.retrieve(args[2]);
first.link(second, 10);
foreach(LinkInfo link in first.getLinkInfoSeq())
{
    Console.WriteLine("link " + first.getName() + " -> " + link.name + " cost " + link.cost);
}

QoS qos = new QoS();
qos["reliability"] = "twoway";
Ice.ObjectPrx publisher = first.subscribeAndGetPublisher(qos, client.stringToProxy("subscriber:client"));
Console.WriteLine("subscribed to " + first.getName() + ", publisher " + publisher);

try
{
    // Creating a name that already exists is expected to raise TopicExists.
    manager.create(args[1]);
}
catch(TopicExists ex)
{
    Console.WriteLine("TopicExists: " + ex.name);
}

second.destroy();
try
{
    manager.retrieve(args[2]);
}
catch(NoSuchTopic ex)
{
    Console.WriteLine("destroyed " + args[2] + ", then NoSuchTopic: " + ex.name);
}
return 0;

class FileList : AMI_FileServer_getFileInfoSeq
{
    public readonly System.Collections.Generic.List<FileInfo> files = new();

    public override void ice_response(FileInfo[] ret__)
    {
        foreach(FileInfo file in ret__)
        {
            Console.WriteLine("file " + file.path + " size " + file.size + " checksum " + Convert.ToHexString(file.checksum));
        }
        files.AddRange(ret__);
    }

    public override void ice_exception(Exception ex)
    {
        Console.WriteLine("file list failed: " + ex.GetType().Name);
    }
}
