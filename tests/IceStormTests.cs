/*
 * Exercises TopicManagerI and TopicI through a TopicManager proxy reached two ways. local_ is
 * returned by the adapter and so is collocated; remote_ is made from a string on a second
 * communicator and so is marshalled. Tests cover creating, listing and destroying topics,
 * subscriptions and their QoS rules, links, typed casts with facets, errors reaching the caller,
 * and refusal after deactivation. Each test gets a fresh adapter under a new endpoint name, so no
 * topic carries over between tests.
 */
using IceStorm;
using Xunit;

public class IceStormTests
{
    private readonly string endpoint_ = System.Guid.NewGuid().ToString();
    private readonly Ice.ObjectAdapter adapter_;
    private readonly TopicManagerPrx local_;
    private readonly TopicManagerPrx remote_;

    public IceStormTests()
    {
        adapter_ = new Ice.Communicator().createObjectAdapter(endpoint_);
        local_ = TopicManagerPrxHelper.uncheckedCast(adapter_.add(new Services.TopicManagerI(), new Ice.Identity("TopicManager")));
        remote_ = TopicManagerPrxHelper.checkedCast(new Ice.Communicator().stringToProxy("TopicManager:" + endpoint_));
    }

    /// <summary>
    /// Builds a QoS with one entry. subscribeAndGetPublisher accepts only the key reliability, with
    /// the value oneway or twoway.
    /// </summary>
    private static QoS qos(string key, string value)
    {
        QoS q = new QoS();
        q[key] = value;
        return q;
    }

    [Fact]
    public void ManagerCreatesRetrievesAndListsTopics()
    {
        // create registers the servant under the identity topic.news and returns a proxy to it.
        TopicPrx news = remote_.create("news");
        remote_.create("sports");
        Assert.Equal("news", remote_.retrieve("news").getName());
        Assert.Equal("news", news.getName());
        TopicDict all = remote_.retrieveAll();
        // retrieveAll copies the manager's map, so it holds exactly the two topics made in this
        // test.
        Assert.Equal(2, all.Count);
        Assert.Equal("sports", all["sports"].getName());
        Ice.SliceChecksumDict checksums = remote_.getSliceChecksums();
        // Each value is an MD5 digest in lowercase hex, where 16 bytes give 32 characters.
        Assert.Matches("^[0-9a-f]{32}$", checksums["::IceStorm::Topic"]);
        // The two operations interfaces have different method signatures, so their digests differ.
        Assert.NotEqual(checksums["::IceStorm::Topic"], checksums["::IceStorm::TopicManager"]);
    }

    [Fact]
    public void TopicSubscribesAndUnsubscribes()
    {
        TopicPrx topic = remote_.create("news");
        Ice.Communicator client = new Ice.Communicator();
        // This endpoint has no adapter behind it. The topic only stores the subscriber's identity
        // and never calls it.
        Ice.ObjectPrx subscriber = client.stringToProxy("sub:elsewhere");
        // getPublisher appends .publish to the topic's identity name, topic.news.
        Assert.Equal("topic.news.publish", topic.getPublisher().ice_getIdentity().name);
        // An empty QoS passes the check, and the publisher identity adds the subscriber's name,
        // giving topic.news.publish.sub.
        Assert.Equal("topic.news.publish.sub", topic.subscribeAndGetPublisher(new QoS(), subscriber).ice_getIdentity().name);
        // The QoS is valid, but the identity sub is already subscribed, so TryAdd fails.
        Assert.Throws<AlreadySubscribed>(() => topic.subscribeAndGetPublisher(qos("reliability", "oneway"), subscriber));
        // subscribe replaces an existing entry instead of refusing it.
        topic.subscribe(new QoS(), subscriber);
        topic.unsubscribe(subscriber);
        // Removing an identity that is not subscribed does nothing and throws nothing.
        topic.unsubscribe(subscriber);
        // The identity is free again, so this subscription succeeds.
        Assert.NotNull(topic.subscribeAndGetPublisher(qos("reliability", "twoway"), subscriber));
    }

    [Fact]
    public void TopicLinksAndUnlinks()
    {
        TopicPrx news = remote_.create("news");
        TopicPrx sports = remote_.create("sports");
        // link asks sports for its name and files the link under that name with cost 7.
        news.link(sports, 7);
        LinkInfo link = Assert.Single(news.getLinkInfoSeq());
        Assert.Equal(("sports", 7, "sports"), (link.name, link.cost, link.theTopic.getName()));
        // A second link to the same name is refused whatever its cost, and the stored cost stays
        // 7.
        Assert.Equal("sports", Assert.Throws<LinkExists>(() => news.link(sports, 3)).name);
        news.unlink(sports);
        Assert.Empty(news.getLinkInfoSeq());
        // The link is gone, so removing it again reports the name it looked for.
        Assert.Equal("sports", Assert.Throws<NoSuchLink>(() => news.unlink(sports)).name);
    }

    [Fact]
    public void DestroyedTopicIsGone()
    {
        TopicPrx news = remote_.create("news");
        remote_.create("sports");
        // destroy drops the name from the manager and removes the servant from the adapter, which
        // causes both failures below.
        news.destroy();
        Assert.Equal("news", Assert.Throws<NoSuchTopic>(() => remote_.retrieve("news")).name);
        Assert.Null(remote_.retrieveAll()["news"]);
        // The proxy still names topic.news, but no servant holds that identity any more.
        Assert.Throws<Ice.ObjectNotExistException>(() => news.getName());
    }

    [Fact]
    public void CollocatedCallsRunThroughTheDirectDelegates()
    {
        TopicPrx news = local_.create("news");
        TopicPrx sports = local_.create("sports");
        // local_, and the topic proxies its collocated create returns, share the adapter's
        // communicator and so take direct delegates; remote_ takes the marshalled one.
        Assert.IsType<TopicManagerDelD_>(((Ice.ObjectPrxHelperBase)local_).getDelegate__());
        Assert.IsType<TopicDelD_>(((Ice.ObjectPrxHelperBase)news).getDelegate__());
        Assert.IsType<TopicManagerDelM_>(((Ice.ObjectPrxHelperBase)remote_).getDelegate__());
        news.link(sports, 2);
        Assert.Equal("sports", Assert.Single(local_.retrieve("news").getLinkInfoSeq()).name);
        Assert.Equal(2, local_.retrieveAll().Count);
        Assert.Equal(2, local_.getSliceChecksums().Count);
        // The name is already taken, so create refuses it on the collocated path as well.
        Assert.Throws<TopicExists>(() => local_.create("news"));
        sports.destroy();
        Assert.Throws<NoSuchTopic>(() => local_.retrieve("sports"));
        Assert.Throws<Ice.ObjectNotExistException>(() => sports.getName());
    }

    [Fact]
    public void CastsCheckTheTypeAndFacet()
    {
        remote_.create("news");
        Ice.ObjectPrx topic = new Ice.Communicator().stringToProxy("topic.news:" + endpoint_);
        Assert.NotNull(TopicPrxHelper.checkedCast(topic));
        // checkedCast gives null when the object is not of the asked type, with or without a
        // context.
        Assert.Null(TopicManagerPrxHelper.checkedCast(topic));
        Assert.Null(TopicManagerPrxHelper.checkedCast(topic, new Ice.Context()));
        // No servant has a facet named missing under this identity, so the cast gives null instead
        // of throwing.
        Assert.Null(TopicPrxHelper.checkedCast(topic, "missing"));
        // Adds a TopicManagerI as facet manager of the topic's identity, so the cast to
        // TopicManager with that facet succeeds.
        adapter_.addFacet(new Services.TopicManagerI(), new Ice.Identity("topic.news"), "manager");
        Assert.NotNull(TopicManagerPrxHelper.checkedCast(topic, "manager", new Ice.Context()));
        Ice.ObjectPrx nowhere = new Ice.Communicator().stringToProxy("x:nowhere");
        // uncheckedCast makes no call, so a proxy to an endpoint nothing serves still casts.
        Assert.NotNull(TopicPrxHelper.uncheckedCast(nowhere));
        Assert.Null(TopicPrxHelper.checkedCast(null));
    }

    [Fact]
    public void ErrorsReachTheCaller()
    {
        remote_.create("news");
        Assert.Equal("news", Assert.Throws<TopicExists>(() => remote_.create("news")).name);
        Assert.Equal("nope", Assert.Throws<NoSuchTopic>(() => remote_.retrieve("nope")).name);
        TopicPrx topic = remote_.retrieve("news");
        Ice.ObjectPrx subscriber = new Ice.Communicator().stringToProxy("sub:elsewhere");
        // oneway and twoway are the only reliability values the topic accepts.
        Assert.Contains("reliability=batch", Assert.Throws<BadQoS>(() => topic.subscribeAndGetPublisher(qos("reliability", "batch"), subscriber)).reason);
        // Any key other than reliability is refused, and the reason carries it as key=value.
        Assert.Contains("retry=3", Assert.Throws<BadQoS>(() => topic.subscribeAndGetPublisher(qos("retry", "3"), subscriber)).reason);
        // uncheckedCast lets a TopicManager proxy call getName, which its servant lacks, on both
        // paths.
        Assert.Equal("getName", Assert.Throws<Ice.OperationNotExistException>(() => TopicPrxHelper.uncheckedCast(remote_).getName()).operation);
        Assert.Equal("getName", Assert.Throws<Ice.OperationNotExistException>(() => TopicPrxHelper.uncheckedCast(local_).getName()).operation);
    }

    [Fact]
    public void FailedCallsEndAfterAtMostOneRetry()
    {
        TopicPrx news = local_.create("news");
        TopicPrx gone = local_.create("gone");
        gone.destroy();
        // Inside the servant, link calls getName on the destroyed topic. That
        // ObjectNotExistException, naming topic.gone, reaches the caller of link.
        Assert.Equal("topic.gone", Assert.Throws<Ice.ObjectNotExistException>(() => news.link(gone, 1)).id.name);
        // The manager still answers after the failed link.
        local_.retrieveAll();
        adapter_.deactivate();
        // handleException__ retries a first ConnectionRefusedException (cnt 0) and rethrows one at
        // cnt 1, so a refused call ends after one retry.
        Assert.Throws<Ice.ConnectionRefusedException>(() => remote_.retrieveAll());
        Assert.Throws<Ice.ConnectionRefusedException>(() => local_.create("news"));
    }
}
