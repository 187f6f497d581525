// Stand-in for the topic service: a topic manager and its topics held in memory; it forwards no events.
namespace Services
{
    using System.Collections.Generic;
    using System.Linq;
    using IceStorm;

    public class TopicManagerI : TopicManagerDisp_
    {
        private readonly Dictionary<string, TopicPrx> topics_ = new();

        public override TopicPrx create(string name, Ice.Current current__)
        {
            lock(topics_)
            {
                if(topics_.ContainsKey(name))
                {
                    throw new TopicExists { name = name };
                }
                Ice.ObjectPrx topic = current__.adapter.add(new TopicI(this, name), new Ice.Identity("topic." + name));
                return topics_[name] = TopicPrxHelper.uncheckedCast(topic);
            }
        }

        public override TopicPrx retrieve(string name, Ice.Current current__)
        {
            lock(topics_)
            {
                if(!topics_.TryGetValue(name, out TopicPrx topic))
                {
                    throw new NoSuchTopic { name = name };
                }
                return topic;
            }
        }

        public override TopicDict retrieveAll(Ice.Current current__)
        {
            TopicDict all = new TopicDict();
            lock(topics_)
            {
                foreach(KeyValuePair<string, TopicPrx> e in topics_)
                {
                    all[e.Key] = e.Value;
                }
            }
            return all;
        }

        public override Ice.SliceChecksumDict getSliceChecksums(Ice.Current current__)
        {
            Ice.SliceChecksumDict checksums = new Ice.SliceChecksumDict();
            checksums[TopicManagerDisp_.ice_staticId()] = checksum(typeof(TopicManagerOperations_));
            checksums[TopicDisp_.ice_staticId()] = checksum(typeof(TopicOperations_));
            return checksums;
        }

        /// <summary>
        /// Hashes the .NET method signatures of an operations interface, so these values differ
        /// from the Slice checksums Ice generates from the Slice definitions.
        /// </summary>
        private static string checksum(System.Type operations)
        {
            string signatures = string.Join("\n", operations.GetMethods().Select(m => m.ToString()).OrderBy(s => s, System.StringComparer.Ordinal));
            return System.Convert.ToHexStringLower(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(signatures)));
        }

        internal void remove(string name)
        {
            lock(topics_)
            {
                topics_.Remove(name);
            }
        }
    }

    public class TopicI : TopicDisp_
    {
        private readonly TopicManagerI manager_;
        private readonly string name_;
        private readonly Dictionary<Ice.Identity, QoS> subscribers_ = new();
        private readonly Dictionary<string, LinkInfo> links_ = new();

        public TopicI(TopicManagerI manager, string name)
        {
            manager_ = manager;
            name_ = name;
        }

        public override string getName(Ice.Current current__)
        {
            return name_;
        }

        public override Ice.ObjectPrx getPublisher(Ice.Current current__)
        {
            return current__.adapter.createProxy(new Ice.Identity(current__.id.name + ".publish"));
        }

        public override void subscribe(QoS theQoS, Ice.ObjectPrx subscriber, Ice.Current current__)
        {
            lock(subscribers_)
            {
                subscribers_[subscriber.ice_getIdentity()] = theQoS;
            }
        }

        public override Ice.ObjectPrx subscribeAndGetPublisher(QoS theQoS, Ice.ObjectPrx subscriber, Ice.Current current__)
        {
            foreach(System.Collections.DictionaryEntry e in theQoS)
            {
                if((string)e.Key != "reliability" || ((string)e.Value != "oneway" && (string)e.Value != "twoway"))
                {
                    throw new BadQoS { reason = "unsupported QoS " + e.Key + "=" + e.Value };
                }
            }
            Ice.Identity id = subscriber.ice_getIdentity();
            lock(subscribers_)
            {
                if(!subscribers_.TryAdd(id, theQoS))
                {
                    throw new AlreadySubscribed();
                }
            }
            return current__.adapter.createProxy(new Ice.Identity(current__.id.name + ".publish." + id.name));
        }

        public override void unsubscribe(Ice.ObjectPrx subscriber, Ice.Current current__)
        {
            lock(subscribers_)
            {
                subscribers_.Remove(subscriber.ice_getIdentity());
            }
        }

        public override void link(TopicPrx linkTo, int cost, Ice.Current current__)
        {
            string name = linkTo.getName();
            lock(links_)
            {
                if(!links_.TryAdd(name, new LinkInfo { theTopic = linkTo, name = name, cost = cost }))
                {
                    throw new LinkExists { name = name };
                }
            }
        }

        public override void unlink(TopicPrx linkTo, Ice.Current current__)
        {
            string name = linkTo.getName();
            lock(links_)
            {
                if(!links_.Remove(name))
                {
                    throw new NoSuchLink { name = name };
                }
            }
        }

        public override LinkInfo[] getLinkInfoSeq(Ice.Current current__)
        {
            lock(links_)
            {
                return links_.Values.ToArray();
            }
        }

        public override void destroy(Ice.Current current__)
        {
            manager_.remove(name_);
            current__.adapter.remove(current__.id);
        }
    }
}
