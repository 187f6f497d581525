// Plays the topic service and its client in one process: the service in one communicator, the client in a second.
using System;
using IceStorm;

if(args.Length < 2)
{
    Console.Error.WriteLine("usage: Example <topic> <topic> [<topic>...]");
    return 1;
}

Ice.ObjectAdapter adapter = new Ice.Communicator().createObjectAdapter("IceStorm");
adapter.add(new Services.TopicManagerI(), new Ice.Identity("TopicManager"));

Ice.Communicator client = new Ice.Communicator();
TopicManagerPrx manager = TopicManagerPrxHelper.checkedCast(client.stringToProxy("TopicManager:IceStorm"));
foreach(string name in args)
{
    manager.create(name);
}
foreach(System.Collections.DictionaryEntry e in manager.retrieveAll())
{
    Console.WriteLine("topic " + e.Key + " at " + e.Value);
}

TopicPrx first = manager.retrieve(args[0]);
TopicPrx second = manager.retrieve(args[1]);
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
    manager.create(args[0]);
}
catch(TopicExists ex)
{
    Console.WriteLine("TopicExists: " + ex.name);
}

second.destroy();
try
{
    manager.retrieve(args[1]);
}
catch(NoSuchTopic ex)
{
    Console.WriteLine("destroyed " + args[1] + ", then NoSuchTopic: " + ex.name);
}
return 0;
