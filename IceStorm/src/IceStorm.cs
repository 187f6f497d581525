/*
 * Defines the IceStorm topic-manager and topic contract on both sides of an Ice call. On the
 * server, TopicManagerDisp_ and TopicDisp_ look up the incoming operation name in a sorted name
 * table, and the matching static handler checks the call mode, reads parameters from the request
 * stream, calls the servant's abstract Current-taking method and writes the result or a declared
 * user exception to the reply. On the client, the DelM_ delegates write parameters in the order
 * those handlers read them and decode the reply. The DelD_ delegates instead call a servant in the
 * same process, found through Direct. LinkInfo, QoS and the exception classes define their own
 * field order on the wire, and both sides must agree on it.
 */
namespace IceStorm
{

using System;
using System.Collections;
using System.Diagnostics;

/// <summary>
/// Server-side operations for the topic manager; each takes the Current of the incoming request.
/// </summary>
public interface TopicManagerOperations_
{
    /// <summary>
    /// Implementations report a failure to the remote caller by throwing TopicExists; create___
    /// writes that exception into the reply, and any other exception is left to escape the handler.
    /// </summary>
    TopicPrx create(string name, Ice.Current current__);
    /// <summary>
    /// A missing name is reported by throwing NoSuchTopic, which retrieve___ sends back as a user
    /// exception and TopicManagerDelM_.retrieve rethrows unchanged on the client.
    /// </summary>
    TopicPrx retrieve(string name, Ice.Current current__);
    /// <summary>
    /// Returns the topics keyed by name; retrieveAll___ writes the dictionary through
    /// TopicDictHelper and declares no user exception for it, so nothing thrown here is turned into
    /// a reply.
    /// </summary>
    TopicDict retrieveAll(Ice.Current current__);
    Ice.SliceChecksumDict getSliceChecksums(Ice.Current current__);
}

/// <summary>
/// The same operations without a Current, for calls made in-process.
/// </summary>
public interface TopicManagerOperationsNC_
{
    /// <summary>
    /// In TopicManagerDisp_ these Current-free forms forward to the methods above, passing
    /// Ice.ObjectImpl.defaultCurrent, so an implementation only has to write the Current-taking
    /// versions.
    /// </summary>
    TopicPrx create(string name);
    TopicPrx retrieve(string name);
    TopicDict retrieveAll();
    Ice.SliceChecksumDict getSliceChecksums();
}

/// <summary>
/// Server-side topic operations; subscribe is kept but marked obsolete in favour of
/// subscribeAndGetPublisher.
/// </summary>
public interface TopicOperations_
{
    string getName(Ice.Current current__);
    Ice.ObjectPrx getPublisher(Ice.Current current__);
    [System.Obsolete("subscribe is deprecated, use subscribeAndGetPublisher instead")]
    void subscribe(QoS theQoS, Ice.ObjectPrx subscriber, Ice.Current current__);
    /// <summary>
    /// The returned proxy is written into the reply with writeProxy; throwing AlreadySubscribed or
    /// BadQoS is the way to have a failure returned to the client as a user exception.
    /// </summary>
    Ice.ObjectPrx subscribeAndGetPublisher(QoS theQoS, Ice.ObjectPrx subscriber, Ice.Current current__);
    void unsubscribe(Ice.ObjectPrx subscriber, Ice.Current current__);
    /// <summary>
    /// cost arrives as any 32-bit value; LinkExists is the only failure the dispatcher turns into a
    /// user exception for this call.
    /// </summary>
    void link(TopicPrx linkTo, int cost, Ice.Current current__);
    void unlink(TopicPrx linkTo, Ice.Current current__);
    /// <summary>
    /// Returning null is allowed here: getLinkInfoSeq___ sends a null array as an empty sequence.
    /// </summary>
    LinkInfo[] getLinkInfoSeq(Ice.Current current__);
    void destroy(Ice.Current current__);
}

/// <summary>
/// Current-free form of the topic operations; TopicDisp_ implements each one by forwarding to the
/// Current-taking method with the default Current.
/// </summary>
public interface TopicOperationsNC_
{
    string getName();
    Ice.ObjectPrx getPublisher();
    [System.Obsolete("subscribe is deprecated, use subscribeAndGetPublisher instead")]
    void subscribe(QoS theQoS, Ice.ObjectPrx subscriber);
    Ice.ObjectPrx subscribeAndGetPublisher(QoS theQoS, Ice.ObjectPrx subscriber);
    void unsubscribe(Ice.ObjectPrx subscriber);
    void link(TopicPrx linkTo, int cost);
    void unlink(TopicPrx linkTo);
    LinkInfo[] getLinkInfoSeq();
    void destroy();
}

/// <summary>
/// Client proxy; each operation has an overload that sends an extra request context.
/// </summary>
public interface TopicManagerPrx : Ice.ObjectPrx
{
    TopicPrx create(string name);

    TopicPrx create(string name, Ice.Context context__);

    TopicPrx retrieve(string name);

    TopicPrx retrieve(string name, Ice.Context context__);

    TopicDict retrieveAll();

    TopicDict retrieveAll(Ice.Context context__);

    Ice.SliceChecksumDict getSliceChecksums();

    Ice.SliceChecksumDict getSliceChecksums(Ice.Context context__);
}

/// <summary>
/// Client-side view of a topic. The obsolete subscribe overloads can still be called, but only
/// subscribeAndGetPublisher returns the publisher proxy and declares AlreadySubscribed and BadQoS
/// to the caller.
/// </summary>
public interface TopicPrx : Ice.ObjectPrx
{
    string getName();

    string getName(Ice.Context context__);

    Ice.ObjectPrx getPublisher();

    Ice.ObjectPrx getPublisher(Ice.Context context__);

    [System.Obsolete("subscribe is deprecated, use subscribeAndGetPublisher instead")]
    void subscribe(QoS theQoS, Ice.ObjectPrx subscriber);

    [System.Obsolete("subscribe is deprecated, use subscribeAndGetPublisher instead")]
    void subscribe(QoS theQoS, Ice.ObjectPrx subscriber, Ice.Context context__);

    Ice.ObjectPrx subscribeAndGetPublisher(QoS theQoS, Ice.ObjectPrx subscriber);

    Ice.ObjectPrx subscribeAndGetPublisher(QoS theQoS, Ice.ObjectPrx subscriber, Ice.Context context__);

    void unsubscribe(Ice.ObjectPrx subscriber);

    void unsubscribe(Ice.ObjectPrx subscriber, Ice.Context context__);

    void link(TopicPrx linkTo, int cost);

    void link(TopicPrx linkTo, int cost, Ice.Context context__);

    void unlink(TopicPrx linkTo);

    void unlink(TopicPrx linkTo, Ice.Context context__);

    LinkInfo[] getLinkInfoSeq();

    LinkInfo[] getLinkInfoSeq(Ice.Context context__);

    void destroy();

    void destroy(Ice.Context context__);
}

/// <summary>
/// Delegate interface used by proxies; every call carries an explicit context.
/// </summary>
public interface TopicManagerDel_ : Ice.ObjectDel_
{
    /// <summary>
    /// Delegates receive a context on every call: TopicManagerDelM_ hands it to the Outgoing
    /// request, and TopicManagerDelD_ places it in the Current it builds with initCurrent__.
    /// </summary>
    TopicPrx create(string name, Ice.Context context__);

    TopicPrx retrieve(string name, Ice.Context context__);

    TopicDict retrieveAll(Ice.Context context__);

    Ice.SliceChecksumDict getSliceChecksums(Ice.Context context__);
}

public interface TopicDel_ : Ice.ObjectDel_
{
    string getName(Ice.Context context__);

    Ice.ObjectPrx getPublisher(Ice.Context context__);

    void subscribe(QoS theQoS, Ice.ObjectPrx subscriber, Ice.Context context__);

    Ice.ObjectPrx subscribeAndGetPublisher(QoS theQoS, Ice.ObjectPrx subscriber, Ice.Context context__);

    void unsubscribe(Ice.ObjectPrx subscriber, Ice.Context context__);

    void link(TopicPrx linkTo, int cost, Ice.Context context__);

    void unlink(TopicPrx linkTo, Ice.Context context__);

    LinkInfo[] getLinkInfoSeq(Ice.Context context__);

    void destroy(Ice.Context context__);
}

/// <summary>
/// Base class for topic manager servants: subclasses implement the abstract operations, and
/// dispatch__ routes incoming requests to them by operation name.
/// </summary>
public abstract class TopicManagerDisp_ : Ice.ObjectImpl, TopicManager
{
    /// <summary>
    /// Index 1 is this type's own id and is returned by ice_id and ice_staticId; index 0 is the
    /// base object id. Keep that order and keep the array sorted.
    /// </summary>
    public static string[] ids__ = 
    {
        "::Ice::Object",
        "::IceStorm::TopicManager"
    };

    /// <summary>
    /// Operation names this servant answers, including the ice_ operations served by inherited
    /// handlers. The position of each name is the case number dispatch__ switches on; for example
    /// retrieve sits at index 6 and retrieveAll at index 7.
    /// </summary>
    private static string[] all__ =
    {
        "create",
        "getSliceChecksums",
        "ice_id",
        "ice_ids",
        "ice_isA",
        "ice_ping",
        "retrieve",
        "retrieveAll"
    };

    protected TopicManagerDisp_()
    {
    }

    #region Slice operations

    /// <summary>
    /// Subclasses supply the real behaviour here; both the remote path through create___ and the
    /// Current-free overload below end in this method.
    /// </summary>
    public abstract TopicPrx create(string name, Ice.Current current__);

    /// <summary>
    /// Local convenience overload: forwards with the default Current, so no request context is
    /// available to the implementation.
    /// </summary>
    public TopicPrx create(string name)
    {
        return create(name, Ice.ObjectImpl.defaultCurrent);
    }

    public abstract TopicPrx retrieve(string name, Ice.Current current__);

    public TopicPrx retrieve(string name)
    {
        return retrieve(name, Ice.ObjectImpl.defaultCurrent);
    }

    public abstract TopicDict retrieveAll(Ice.Current current__);

    public TopicDict retrieveAll()
    {
        return retrieveAll(Ice.ObjectImpl.defaultCurrent);
    }

    public abstract Ice.SliceChecksumDict getSliceChecksums(Ice.Current current__);

    public Ice.SliceChecksumDict getSliceChecksums()
    {
        return getSliceChecksums(Ice.ObjectImpl.defaultCurrent);
    }
    #endregion

    #region Ice.Object services

    /// <summary>
    /// Example: ice_isA("::IceStorm::TopicManager") and ice_isA("::Ice::Object") return true, while
    /// ice_isA("::IceStorm::Topic") returns false because that id is not in ids__.
    /// </summary>
    public override bool ice_isA(string s)
    {
        // On Mono the ids are compared by a linear scan instead of BinarySearch; both branches
        // must give the same answer for the same ids__.
        if (IceInternal.AssemblyUtil.runtime_ == IceInternal.AssemblyUtil.Runtime.Mono)
        {
            int i = 0;
            while(i < ids__.Length)
            {
                if(ids__[i] == s)
                {
                    break;
                }
                i++;
            }
            // i only equals the array length when the scan ran past every entry without finding an
            // equal string.
            if(i == ids__.Length)
            {
                return false;
            }
            return true;
        }
        else
        {
            // BinarySearch needs ids__ sorted; "::Ice::Object" sorts before
            // "::IceStorm::TopicManager", so any new type id must be inserted at its sorted
            // position or lookups can miss it.
            return System.Array.BinarySearch(ids__, s, System.Collections.Comparer.DefaultInvariant) >= 0;
        }
    }

    /// <summary>
    /// Same lookup as the overload above; the Current plays no part in the test.
    /// </summary>
    public override bool ice_isA(string s, Ice.Current current__)
    {
        if (IceInternal.AssemblyUtil.runtime_ == IceInternal.AssemblyUtil.Runtime.Mono)
        {
            int i = 0;
            while(i < ids__.Length)
            {
                if(ids__[i] == s)
                {
                    break;
                }
                i++;
            }
            if(i == ids__.Length)
            {
                return false;
            }
            return true;
        }
        else
        {
            return System.Array.BinarySearch(ids__, s, System.Collections.Comparer.DefaultInvariant) >= 0;
        }
    }
    
    /// <summary>
    /// The static array is returned by reference, so the result is the same object that ice_isA,
    /// ice_id and every other instance read.
    /// </summary>
    public override string[] ice_ids()
    {
        return ids__;
    }

    public override string[] ice_ids(Ice.Current current__)
    {
        return ids__;
    }

    public override string ice_id()
    {
        return ids__[1];
    }

    public override string ice_id(Ice.Current current__)
    {
        return ids__[1]; 
    }

    /// <summary>
    /// Static and hidden with new, so it can be called on the type without an instance; it gives
    /// the same string as ice_id.
    /// </summary>
    public static new string ice_staticId()
    {
        return ids__[1];
    }
    #endregion

    #region Operation dispatch

    /// <summary>
    /// Handler pattern shared by the operations below: check the mode, read parameters in wire
    /// order from istr, call the servant, then write either the return value or a declared user
    /// exception to ostr and report which one through the returned status.
    /// </summary>
    public static IceInternal.DispatchStatus create___(TopicManager obj__, IceInternal.Incoming inS__, Ice.Current current__)
    {
        // create is not idempotent, so a call that arrives marked idempotent is rejected before
        // any input is read.
        checkMode__(Ice.OperationMode.Normal, current__.mode);
        IceInternal.BasicStream is__ = inS__.istr();
        IceInternal.BasicStream os__ = inS__.ostr();
        string name;
        // The request body for create is just the topic name string, the single value
        // TopicManagerDelM_.create writes.
        name = is__.readString();
        // Only TopicExists is written back as a user exception; any other exception escapes to the
        // caller of this dispatcher.
        try
        {
            TopicPrx ret__ = obj__.create(name, current__);
            // The returned proxy is written with TopicPrxHelper and read back on the client by
            // TopicPrxHelper.read__ in TopicManagerDelM_.create.
            TopicPrxHelper.write__(os__, ret__);
            return IceInternal.DispatchStatus.DispatchOK;
        }
        catch(TopicExists ex)
        {
            // The exception, with its name field, goes into the reply in place of a return value;
            // the DispatchUserException status tells the caller of this handler which kind of
            // reply was written.
            os__.writeUserException(ex);
            return IceInternal.DispatchStatus.DispatchUserException;
        }
    }

    public static IceInternal.DispatchStatus retrieve___(TopicManager obj__, IceInternal.Incoming inS__, Ice.Current current__)
    {
        // retrieve is idempotent, so the runtime may retry it; the implementation must not change
        // state.
        checkMode__(Ice.OperationMode.Idempotent, current__.mode);
        IceInternal.BasicStream is__ = inS__.istr();
        IceInternal.BasicStream os__ = inS__.ostr();
        string name;
        // As in create___, the only parameter is the name string written by
        // TopicManagerDelM_.retrieve.
        name = is__.readString();
        // Only NoSuchTopic is written back as a user exception; any other exception escapes to the
        // caller of this dispatcher.
        try
        {
            TopicPrx ret__ = obj__.retrieve(name, current__);
            TopicPrxHelper.write__(os__, ret__);
            return IceInternal.DispatchStatus.DispatchOK;
        }
        catch(NoSuchTopic ex)
        {
            os__.writeUserException(ex);
            return IceInternal.DispatchStatus.DispatchUserException;
        }
    }

    /// <summary>
    /// retrieveAll takes no parameters, so only the output stream is used.
    /// </summary>
    public static IceInternal.DispatchStatus retrieveAll___(TopicManager obj__, IceInternal.Incoming inS__, Ice.Current current__)
    {
        checkMode__(Ice.OperationMode.Idempotent, current__.mode);
        IceInternal.BasicStream os__ = inS__.ostr();
        // Nothing is read because retrieveAll takes no parameters, and no exception is caught, so
        // whatever the servant throws leaves the handler.
        TopicDict ret__ = obj__.retrieveAll(current__);
        IceStorm.TopicDictHelper.write(os__, ret__);
        return IceInternal.DispatchStatus.DispatchOK;
    }

    public static IceInternal.DispatchStatus getSliceChecksums___(TopicManager obj__, IceInternal.Incoming inS__, Ice.Current current__)
    {
        checkMode__(Ice.OperationMode.Idempotent, current__.mode);
        IceInternal.BasicStream os__ = inS__.ostr();
        // The checksum dictionary is written through SliceChecksumDictHelper and read back on the
        // client by SliceChecksumDictHelper.read; like retrieveAll___, this handler catches
        // nothing.
        Ice.SliceChecksumDict ret__ = obj__.getSliceChecksums(current__);
        Ice.SliceChecksumDictHelper.write(os__, ret__);
        return IceInternal.DispatchStatus.DispatchOK;
    }
    #endregion

    #region Protected operations

    /// <summary>
    /// Example: operation "retrieveAll" is found at index 7 and goes to retrieveAll___; "ice_ping"
    /// at index 5 goes to the inherited ice_ping___; "destroy" is not in this table, so the search
    /// gives a negative value and the request is answered with DispatchOperationNotExist.
    /// </summary>
    public override IceInternal.DispatchStatus dispatch__(IceInternal.Incoming inS__, Ice.Current current__)
    {
        int pos;
        // On Mono the operation name is found by a linear scan; a miss is mapped to -1 so both
        // branches feed the same negative-means-unknown check below.
        if (IceInternal.AssemblyUtil.runtime_ == IceInternal.AssemblyUtil.Runtime.Mono)
        {
            pos = 0;
            while(pos < all__.Length)
            {
                if(all__[pos] == current__.operation)
                {
                    break;
                }
                pos++;
            }
            if(pos == all__.Length)
            {
                pos = -1;
            }
        }
        else
        {
            // all__ must stay sorted in ordinal order: BinarySearch returns a negative index for
            // names it cannot place, and the case numbers below are positions in this array, so
            // adding or renaming an operation means re-sorting the list and renumbering every
            // case.
            pos = System.Array.BinarySearch(IceStorm.TopicManagerDisp_.all__, current__.operation, System.Collections.Comparer.DefaultInvariant);
        }
        if(pos < 0)
        {
            return IceInternal.DispatchStatus.DispatchOperationNotExist;
        }

        // Each case passes this servant as obj__, so the static handlers call back into the
        // overridden abstract methods.
        switch (pos)
        {
            case 0:
            {
                return create___(this, inS__, current__);
            }
            case 1:
            {
                return getSliceChecksums___(this, inS__, current__);
            }
            case 2:
            {
                return ice_id___(this, inS__, current__);
            }
            case 3:
            {
                return ice_ids___(this, inS__, current__);
            }
            case 4:
            {
                return ice_isA___(this, inS__, current__);
            }
            case 5:
            {
                return ice_ping___(this, inS__, current__);
            }
            case 6:
            {
                return retrieve___(this, inS__, current__);
            }
            case 7:
            {
                return retrieveAll___(this, inS__, current__);
            }
        }

        // Reached only if pos is a valid index with no matching case, which means all__ and the
        // switch have drifted apart.
        Debug.Assert(false);
        return IceInternal.DispatchStatus.DispatchOperationNotExist;
    }
    #endregion
}

/// <summary>
/// Base class for topic servants: subclasses implement the abstract operations, and dispatch__
/// routes incoming requests to them by operation name.
/// </summary>
public abstract class TopicDisp_ : Ice.ObjectImpl, Topic
{
    /// <summary>
    /// Index 1 is this type's own id and is returned by ice_id and ice_staticId; index 0 is the
    /// base object id. Keep that order and keep the array sorted.
    /// </summary>
    public static string[] ids__ = 
    {
        "::Ice::Object",
        "::IceStorm::Topic"
    };

    /// <summary>
    /// Thirteen entries whose positions match the cases in dispatch__; for example "link" is at
    /// index 8, "subscribeAndGetPublisher" at 10 and "unsubscribe" at 12.
    /// </summary>
    private static string[] all__ =
    {
        "destroy",
        "getLinkInfoSeq",
        "getName",
        "getPublisher",
        "ice_id",
        "ice_ids",
        "ice_isA",
        "ice_ping",
        "link",
        "subscribe",
        "subscribeAndGetPublisher",
        "unlink",
        "unsubscribe"
    };

    protected TopicDisp_()
    {
    }

    #region Slice operations

    public abstract string getName(Ice.Current current__);

    public string getName()
    {
        return getName(Ice.ObjectImpl.defaultCurrent);
    }

    public abstract Ice.ObjectPrx getPublisher(Ice.Current current__);

    public Ice.ObjectPrx getPublisher()
    {
        return getPublisher(Ice.ObjectImpl.defaultCurrent);
    }

    /// <summary>
    /// Still reachable remotely through subscribe___; unlike subscribeAndGetPublisher it has no
    /// declared user exceptions and nothing is written to the reply.
    /// </summary>
    public abstract void subscribe(QoS theQoS, Ice.ObjectPrx subscriber, Ice.Current current__);

    /// <summary>
    /// Local convenience overload with the default Current; this forwards to the deprecated
    /// subscribe.
    /// </summary>
    public void subscribe(QoS theQoS, Ice.ObjectPrx subscriber)
    {
        subscribe(theQoS, subscriber, Ice.ObjectImpl.defaultCurrent);
    }

    public abstract Ice.ObjectPrx subscribeAndGetPublisher(QoS theQoS, Ice.ObjectPrx subscriber, Ice.Current current__);

    public Ice.ObjectPrx subscribeAndGetPublisher(QoS theQoS, Ice.ObjectPrx subscriber)
    {
        return subscribeAndGetPublisher(theQoS, subscriber, Ice.ObjectImpl.defaultCurrent);
    }

    public abstract void unsubscribe(Ice.ObjectPrx subscriber, Ice.Current current__);

    public void unsubscribe(Ice.ObjectPrx subscriber)
    {
        unsubscribe(subscriber, Ice.ObjectImpl.defaultCurrent);
    }

    /// <summary>
    /// The Current-free overload below forwards here; link___ reaches it with the proxy and cost
    /// read from the request.
    /// </summary>
    public abstract void link(TopicPrx linkTo, int cost, Ice.Current current__);

    public void link(TopicPrx linkTo, int cost)
    {
        link(linkTo, cost, Ice.ObjectImpl.defaultCurrent);
    }

    public abstract void unlink(TopicPrx linkTo, Ice.Current current__);

    public void unlink(TopicPrx linkTo)
    {
        unlink(linkTo, Ice.ObjectImpl.defaultCurrent);
    }

    public abstract LinkInfo[] getLinkInfoSeq(Ice.Current current__);

    public LinkInfo[] getLinkInfoSeq()
    {
        return getLinkInfoSeq(Ice.ObjectImpl.defaultCurrent);
    }

    public abstract void destroy(Ice.Current current__);

    public void destroy()
    {
        destroy(Ice.ObjectImpl.defaultCurrent);
    }
    #endregion

    #region Ice.Object services

    /// <summary>
    /// Example: "::IceStorm::Topic" and "::Ice::Object" are found; "::IceStorm::TopicManager" is
    /// not, so a topic servant does not report itself as a manager.
    /// </summary>
    public override bool ice_isA(string s)
    {
        if (IceInternal.AssemblyUtil.runtime_ == IceInternal.AssemblyUtil.Runtime.Mono)
        {
            int i = 0;
            while(i < ids__.Length)
            {
                if(ids__[i] == s)
                {
                    break;
                }
                i++;
            }
            if(i == ids__.Length)
            {
                return false;
            }
            return true;
        }
        else
        {
            // BinarySearch needs ids__ sorted; "::Ice::Object" sorts before "::IceStorm::Topic",
            // so any new type id must be inserted at its sorted position or lookups can miss it.
            return System.Array.BinarySearch(ids__, s, System.Collections.Comparer.DefaultInvariant) >= 0;
        }
    }

    /// <summary>
    /// Same lookup as the overload above; the Current is not used.
    /// </summary>
    public override bool ice_isA(string s, Ice.Current current__)
    {
        if (IceInternal.AssemblyUtil.runtime_ == IceInternal.AssemblyUtil.Runtime.Mono)
        {
            int i = 0;
            while(i < ids__.Length)
            {
                if(ids__[i] == s)
                {
                    break;
                }
                i++;
            }
            if(i == ids__.Length)
            {
                return false;
            }
            return true;
        }
        else
        {
            return System.Array.BinarySearch(ids__, s, System.Collections.Comparer.DefaultInvariant) >= 0;
        }
    }
    
    public override string[] ice_ids()
    {
        return ids__;
    }

    public override string[] ice_ids(Ice.Current current__)
    {
        return ids__;
    }

    public override string ice_id()
    {
        return ids__[1];
    }

    public override string ice_id(Ice.Current current__)
    {
        return ids__[1]; 
    }

    /// <summary>
    /// Static and hidden with new, so callers can get "::IceStorm::Topic" without an instance.
    /// </summary>
    public static new string ice_staticId()
    {
        return ids__[1];
    }
    #endregion

    #region Operation dispatch

    /// <summary>
    /// No parameters are read; the servant's name string is the whole reply body, read back by
    /// TopicDelM_.getName.
    /// </summary>
    public static IceInternal.DispatchStatus getName___(Topic obj__, IceInternal.Incoming inS__, Ice.Current current__)
    {
        checkMode__(Ice.OperationMode.Idempotent, current__.mode);
        IceInternal.BasicStream os__ = inS__.ostr();
        string ret__ = obj__.getName(current__);
        os__.writeString(ret__);
        return IceInternal.DispatchStatus.DispatchOK;
    }

    /// <summary>
    /// The publisher is written as an untyped proxy with writeProxy, which TopicDelM_.getPublisher
    /// reads back with readProxy.
    /// </summary>
    public static IceInternal.DispatchStatus getPublisher___(Topic obj__, IceInternal.Incoming inS__, Ice.Current current__)
    {
        checkMode__(Ice.OperationMode.Idempotent, current__.mode);
        IceInternal.BasicStream os__ = inS__.ostr();
        Ice.ObjectPrx ret__ = obj__.getPublisher(current__);
        os__.writeProxy(ret__);
        return IceInternal.DispatchStatus.DispatchOK;
    }

    /// <summary>
    /// Nothing is written to the reply and no user exception is caught, so the status is DispatchOK
    /// whenever the servant returns.
    /// </summary>
    public static IceInternal.DispatchStatus subscribe___(Topic obj__, IceInternal.Incoming inS__, Ice.Current current__)
    {
        checkMode__(Ice.OperationMode.Normal, current__.mode);
        IceInternal.BasicStream is__ = inS__.istr();
        QoS theQoS;
        // Parameters are read in the order they were written on the wire: QoS first, then the
        // subscriber proxy. Swapping these reads would corrupt decoding.
        theQoS = IceStorm.QoSHelper.read(is__);
        Ice.ObjectPrx subscriber;
        subscriber = is__.readProxy();
        obj__.subscribe(theQoS, subscriber, current__);
        return IceInternal.DispatchStatus.DispatchOK;
    }

    public static IceInternal.DispatchStatus subscribeAndGetPublisher___(Topic obj__, IceInternal.Incoming inS__, Ice.Current current__)
    {
        checkMode__(Ice.OperationMode.Normal, current__.mode);
        IceInternal.BasicStream is__ = inS__.istr();
        IceInternal.BasicStream os__ = inS__.ostr();
        QoS theQoS;
        // Parameters are read in the order they were written on the wire: QoS first, then the
        // subscriber proxy.
        theQoS = IceStorm.QoSHelper.read(is__);
        Ice.ObjectPrx subscriber;
        subscriber = is__.readProxy();
        // AlreadySubscribed and BadQoS are the only failures returned to the client as user
        // exceptions.
        try
        {
            // Nothing is written to os__ before the servant returns, so when it throws, the reply
            // holds only the exception and never a partial proxy.
            Ice.ObjectPrx ret__ = obj__.subscribeAndGetPublisher(theQoS, subscriber, current__);
            os__.writeProxy(ret__);
            return IceInternal.DispatchStatus.DispatchOK;
        }
        catch(AlreadySubscribed ex)
        {
            os__.writeUserException(ex);
            return IceInternal.DispatchStatus.DispatchUserException;
        }
        catch(BadQoS ex)
        {
            os__.writeUserException(ex);
            return IceInternal.DispatchStatus.DispatchUserException;
        }
    }

    /// <summary>
    /// The request body is one proxy; no user exception is declared, so anything the servant throws
    /// is left to escape.
    /// </summary>
    public static IceInternal.DispatchStatus unsubscribe___(Topic obj__, IceInternal.Incoming inS__, Ice.Current current__)
    {
        // unsubscribe is dispatched as idempotent, so repeating it for the same subscriber must be
        // harmless.
        checkMode__(Ice.OperationMode.Idempotent, current__.mode);
        IceInternal.BasicStream is__ = inS__.istr();
        Ice.ObjectPrx subscriber;
        subscriber = is__.readProxy();
        obj__.unsubscribe(subscriber, current__);
        return IceInternal.DispatchStatus.DispatchOK;
    }

    public static IceInternal.DispatchStatus link___(Topic obj__, IceInternal.Incoming inS__, Ice.Current current__)
    {
        checkMode__(Ice.OperationMode.Normal, current__.mode);
        IceInternal.BasicStream is__ = inS__.istr();
        // os__ is fetched up front but used only if LinkExists is thrown, since link returns no
        // value.
        IceInternal.BasicStream os__ = inS__.ostr();
        TopicPrx linkTo;
        // The target topic proxy is read before the cost; the cost is passed through as a plain
        // 32-bit int with no range check here.
        linkTo = IceStorm.TopicPrxHelper.read__(is__);
        int cost;
        cost = is__.readInt();
        // A duplicate link is reported as LinkExists; other failures are not caught here.
        try
        {
            obj__.link(linkTo, cost, current__);
            return IceInternal.DispatchStatus.DispatchOK;
        }
        catch(LinkExists ex)
        {
            os__.writeUserException(ex);
            return IceInternal.DispatchStatus.DispatchUserException;
        }
    }

    public static IceInternal.DispatchStatus unlink___(Topic obj__, IceInternal.Incoming inS__, Ice.Current current__)
    {
        checkMode__(Ice.OperationMode.Normal, current__.mode);
        IceInternal.BasicStream is__ = inS__.istr();
        // As in link___, the output stream is used only to carry a NoSuchLink exception; the
        // request body is just the target topic proxy.
        IceInternal.BasicStream os__ = inS__.ostr();
        TopicPrx linkTo;
        linkTo = IceStorm.TopicPrxHelper.read__(is__);
        // Removing a link that does not exist is reported as NoSuchLink.
        try
        {
            obj__.unlink(linkTo, current__);
            return IceInternal.DispatchStatus.DispatchOK;
        }
        catch(NoSuchLink ex)
        {
            os__.writeUserException(ex);
            return IceInternal.DispatchStatus.DispatchUserException;
        }
    }

    public static IceInternal.DispatchStatus getLinkInfoSeq___(Topic obj__, IceInternal.Incoming inS__, Ice.Current current__)
    {
        checkMode__(Ice.OperationMode.Idempotent, current__.mode);
        IceInternal.BasicStream os__ = inS__.ostr();
        LinkInfo[] ret__ = obj__.getLinkInfoSeq(current__);
        // A null result is sent as an empty sequence (size 0), so clients never see a null array.
        if(ret__ == null)
        {
            os__.writeSize(0);
        }
        else
        {
            // The element count is written first and then each LinkInfo in order; for three links
            // the size 3 precedes three encoded entries.
            os__.writeSize(ret__.Length);
            for(int i__ = 0; i__ < ret__.Length; i__++)
            {
                // Each element writes its topic proxy, name and cost in that order;
                // TopicDelM_.getLinkInfoSeq reads them back with LinkInfo.read__ in the same
                // order.
                ret__[i__].write__(os__);
            }
        }
        return IceInternal.DispatchStatus.DispatchOK;
    }

    public static IceInternal.DispatchStatus destroy___(Topic obj__, IceInternal.Incoming inS__, Ice.Current current__)
    {
        // destroy is dispatched as a normal, non-idempotent call and returns no value.
        checkMode__(Ice.OperationMode.Normal, current__.mode);
        // No parameters are read and nothing is written back; any exception from the servant is
        // left to escape this handler.
        obj__.destroy(current__);
        return IceInternal.DispatchStatus.DispatchOK;
    }
    #endregion

    #region Protected operations

    /// <summary>
    /// Example: "link" is found at index 8 and routed to link___; a name such as "create", which
    /// belongs to the manager, is not in this table and gets DispatchOperationNotExist.
    /// </summary>
    public override IceInternal.DispatchStatus dispatch__(IceInternal.Incoming inS__, Ice.Current current__)
    {
        int pos;
        if (IceInternal.AssemblyUtil.runtime_ == IceInternal.AssemblyUtil.Runtime.Mono)
        {
            pos = 0;
            while(pos < all__.Length)
            {
                if(all__[pos] == current__.operation)
                {
                    break;
                }
                pos++;
            }
            if(pos == all__.Length)
            {
                pos = -1;
            }
        }
        else
        {
            // all__ must stay sorted in ordinal order for BinarySearch, and each case number below
            // is a position in that array; inserting an operation shifts every later case and
            // would route calls to the wrong handler.
            pos = System.Array.BinarySearch(IceStorm.TopicDisp_.all__, current__.operation, System.Collections.Comparer.DefaultInvariant);
        }
        if(pos < 0)
        {
            return IceInternal.DispatchStatus.DispatchOperationNotExist;
        }

        switch (pos)
        {
            case 0:
            {
                return destroy___(this, inS__, current__);
            }
            case 1:
            {
                return getLinkInfoSeq___(this, inS__, current__);
            }
            case 2:
            {
                return getName___(this, inS__, current__);
            }
            case 3:
            {
                return getPublisher___(this, inS__, current__);
            }
            case 4:
            {
                return ice_id___(this, inS__, current__);
            }
            case 5:
            {
                return ice_ids___(this, inS__, current__);
            }
            case 6:
            {
                return ice_isA___(this, inS__, current__);
            }
            case 7:
            {
                return ice_ping___(this, inS__, current__);
            }
            case 8:
            {
                return link___(this, inS__, current__);
            }
            case 9:
            {
                return subscribe___(this, inS__, current__);
            }
            case 10:
            {
                return subscribeAndGetPublisher___(this, inS__, current__);
            }
            case 11:
            {
                return unlink___(this, inS__, current__);
            }
            case 12:
            {
                return unsubscribe___(this, inS__, current__);
            }
        }

        // Reached only if pos is a valid index with no matching case, which means all__ and the
        // switch have drifted apart.
        Debug.Assert(false);
        return IceInternal.DispatchStatus.DispatchOperationNotExist;
    }
    #endregion
}

/// <summary>
/// A servant of this type offers both call forms, with a Current for dispatch and without one for
/// in-process callers; TopicManagerDisp_ is the base that supplies the second form.
/// </summary>
public interface TopicManager : Ice.Object, TopicManagerOperations_, TopicManagerOperationsNC_
{
}

/// <summary>
/// Same pairing for topics; TopicDisp_ supplies the Current-free methods by forwarding with the
/// default Current.
/// </summary>
public interface Topic : Ice.Object, TopicOperations_, TopicOperationsNC_
{
}

/// <summary>
/// Topics by name.
/// </summary>
public class TopicDict : Ice.DictionaryBase<string, TopicPrx>
{
}

/// <summary>
/// Quality-of-service settings of a subscription, by name.
/// </summary>
public class QoS : Ice.DictionaryBase<string, string>
{
}

/// <summary>
/// Marshals a QoS as a string-to-string dictionary; the TopicDelM_ subscribe calls use write and
/// the server handlers use read, so both sides share one encoding.
/// </summary>
public sealed class QoSHelper
{
    public static void write(IceInternal.BasicStream os__, QoS v__)
    {
        os__.writeStringDict(v__);
    }

    public static QoS read(IceInternal.BasicStream is__)
    {
        // A fresh QoS is filled from the stream, so each call returns a new dictionary rather than
        // reusing one.
        QoS r__ = new QoS();
        is__.readStringDict(r__);
        return r__;
    }
}

/// <summary>
/// One link of a topic: the linked topic, its name and the cost of the link.
/// </summary>
public class LinkInfo
{
    /// <summary>
    /// Proxy of the linked topic, encoded first by write__ and decoded first by read__.
    /// </summary>
    public TopicPrx theTopic;
    public string name;
    public int cost;

    /// <summary>
    /// Field order on the wire is topic proxy, name, cost; read__ must consume them in exactly this
    /// order, or every later field and sequence element is misread.
    /// </summary>
    public void write__(IceInternal.BasicStream os__)
    {
        TopicPrxHelper.write__(os__, theTopic);
        os__.writeString(name);
        os__.writeInt(cost);
    }

    /// <summary>
    /// Overwrites all three fields in place, so a LinkInfo can be created empty and then filled, as
    /// TopicDelM_.getLinkInfoSeq does for each element.
    /// </summary>
    public void read__(IceInternal.BasicStream is__)
    {
        theTopic = TopicPrxHelper.read__(is__);
        name = is__.readString();
        cost = is__.readInt();
    }
}

/// <summary>
/// Declared by create: create___ writes it into the reply, and TopicManagerDelM_.create rethrows it
/// unchanged on the client. Its only marshalled field is name, written and read as a single string.
/// </summary>
public class TopicExists : Ice.UserException
{
    public string name;

    public override void write__(IceInternal.BasicStream os__)
    {
        os__.writeString(name);
    }

    public override void read__(IceInternal.BasicStream is__)
    {
        name = is__.readString();
    }
}

/// <summary>
/// Declared by retrieve and carried across the wire by its name field alone; retrieve___ writes it,
/// and TopicManagerDelM_.retrieve lets it through unchanged.
/// </summary>
public class NoSuchTopic : Ice.UserException
{
    public string name;

    public override void write__(IceInternal.BasicStream os__)
    {
        os__.writeString(name);
    }

    public override void read__(IceInternal.BasicStream is__)
    {
        name = is__.readString();
    }
}

/// <summary>
/// Carries no fields and overrides neither write__ nor read__; subscribeAndGetPublisher is the only
/// operation here that declares it.
/// </summary>
public class AlreadySubscribed : Ice.UserException
{
}

/// <summary>
/// reason is its only marshalled field; subscribeAndGetPublisher declares this exception alongside
/// AlreadySubscribed.
/// </summary>
public class BadQoS : Ice.UserException
{
    public string reason;

    public override void write__(IceInternal.BasicStream os__)
    {
        os__.writeString(reason);
    }

    public override void read__(IceInternal.BasicStream is__)
    {
        reason = is__.readString();
    }
}

/// <summary>
/// Declared by link; link___ writes it, and TopicDelM_.link rethrows it unchanged, with name as the
/// only marshalled field.
/// </summary>
public class LinkExists : Ice.UserException
{
    public string name;

    public override void write__(IceInternal.BasicStream os__)
    {
        os__.writeString(name);
    }

    public override void read__(IceInternal.BasicStream is__)
    {
        name = is__.readString();
    }
}

/// <summary>
/// Declared by unlink; unlink___ writes it, and TopicDelM_.unlink rethrows it unchanged, with name
/// as the only marshalled field.
/// </summary>
public class NoSuchLink : Ice.UserException
{
    public string name;

    public override void write__(IceInternal.BasicStream os__)
    {
        os__.writeString(name);
    }

    public override void read__(IceInternal.BasicStream is__)
    {
        name = is__.readString();
    }
}

/// <summary>
/// Client delegate that sends each call out as a request: it builds an Outgoing with the operation
/// name, mode and context, writes parameters in the order the server handler reads them, invokes,
/// and decodes the reply.
/// </summary>
public sealed class TopicManagerDelM_ : Ice.ObjectDelM_, TopicManagerDel_
{
    public TopicPrx create(string name, Ice.Context context__)
    {
        IceInternal.Outgoing og__ = new IceInternal.Outgoing(this, "create", Ice.OperationMode.Normal, context__);
        IceInternal.BasicStream os__ = og__.ostr();
        os__.writeString(name);
        // When invoke returns false, throwException raises the user exception in the reply;
        // declared ones such as TopicExists pass through unchanged, and any other user exception
        // is wrapped in UnknownUserException.
        if(!og__.invoke())
        {
            try
            {
                og__.istr().throwException();
            }
            catch(TopicExists)
            {
                throw;
            }
            catch(Ice.UserException ex__)
            {
                throw new Ice.UnknownUserException(ex__);
            }
        }
        // Reached only after a successful invoke; the reply body is a single topic proxy.
        return TopicPrxHelper.read__(og__.istr());
    }

    public TopicPrx retrieve(string name, Ice.Context context__)
    {
        IceInternal.Outgoing og__ = new IceInternal.Outgoing(this, "retrieve", Ice.OperationMode.Nonmutating, context__);
        IceInternal.BasicStream os__ = og__.ostr();
        // Only the name is written, matching the single readString in retrieve___.
        os__.writeString(name);
        if(!og__.invoke())
        {
            try
            {
                og__.istr().throwException();
            }
            catch(NoSuchTopic)
            {
                throw;
            }
            catch(Ice.UserException ex__)
            {
                throw new Ice.UnknownUserException(ex__);
            }
        }
        return TopicPrxHelper.read__(og__.istr());
    }

    public TopicDict retrieveAll(Ice.Context context__)
    {
        // No parameters are written for retrieveAll, so no output stream is fetched.
        IceInternal.Outgoing og__ = new IceInternal.Outgoing(this, "retrieveAll", Ice.OperationMode.Nonmutating, context__);
        if(!og__.invoke())
        {
            try
            {
                og__.istr().throwException();
            }
            catch(Ice.UserException ex__)
            {
                // retrieveAll declares no user exceptions, so every user exception that arrives is
                // wrapped as UnknownUserException.
                throw new Ice.UnknownUserException(ex__);
            }
        }
        // TopicDictHelper.read decodes what retrieveAll___ wrote with TopicDictHelper.write.
        return TopicDictHelper.read(og__.istr());
    }

    public Ice.SliceChecksumDict getSliceChecksums(Ice.Context context__)
    {
        IceInternal.Outgoing og__ = new IceInternal.Outgoing(this, "getSliceChecksums", Ice.OperationMode.Nonmutating, context__);
        if(!og__.invoke())
        {
            try
            {
                og__.istr().throwException();
            }
            catch(Ice.UserException ex__)
            {
                throw new Ice.UnknownUserException(ex__);
            }
        }
        return Ice.SliceChecksumDictHelper.read(og__.istr());
    }
}

/// <summary>
/// Delegate for a servant in the same process: it builds a Current with initCurrent__, finds the
/// servant through IceInternal.Direct and calls it directly, with no marshalling of parameters or
/// results.
/// </summary>
public sealed class TopicManagerDelD_ : Ice.ObjectDelD_, TopicManagerDel_
{
    public TopicPrx create(string name, Ice.Context context__)
    {
        Ice.Current current__ = new Ice.Current();
        initCurrent__(ref current__, "create", Ice.OperationMode.Normal, context__);
        while(true)
        {
            // Direct is created from the Current and yields the servant registered for its
            // identity.
            IceInternal.Direct direct__ = new IceInternal.Direct(current__);
            Ice.Object servant__ = direct__.servant();
            // A servant of the wrong type is reported as OperationNotExistException carrying the
            // id, facet and operation from the Current; Direct is destroyed here because the
            // finally block below is not yet in effect.
            if(!(servant__ is TopicManager))
            {
                direct__.destroy();
                Ice.OperationNotExistException ex__ = new Ice.OperationNotExistException();
                ex__.id = current__.id;
                ex__.facet = current__.facet;
                ex__.operation = current__.operation;
                throw ex__;
            }
            try
            {
                return ((TopicManagerOperations_)servant__).create(name, current__);
            }
            catch(Ice.LocalException ex__)
            {
                // Local exceptions raised inside the servant leave wrapped in
                // LocalExceptionWrapper; user exceptions such as TopicExists pass through
                // unchanged because only Ice.LocalException is caught.
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
            finally
            {
                // Runs on success and on every exception, so the Direct created for a matching
                // servant is destroyed exactly once.
                direct__.destroy();
            }
        }
    }

    public TopicPrx retrieve(string name, Ice.Context context__)
    {
        Ice.Current current__ = new Ice.Current();
        // Same steps as create, with operation "retrieve" and mode Nonmutating placed in the
        // Current.
        initCurrent__(ref current__, "retrieve", Ice.OperationMode.Nonmutating, context__);
        while(true)
        {
            IceInternal.Direct direct__ = new IceInternal.Direct(current__);
            Ice.Object servant__ = direct__.servant();
            if(!(servant__ is TopicManager))
            {
                direct__.destroy();
                Ice.OperationNotExistException ex__ = new Ice.OperationNotExistException();
                ex__.id = current__.id;
                ex__.facet = current__.facet;
                ex__.operation = current__.operation;
                throw ex__;
            }
            try
            {
                return ((TopicManagerOperations_)servant__).retrieve(name, current__);
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
            finally
            {
                direct__.destroy();
            }
        }
    }

    public TopicDict retrieveAll(Ice.Context context__)
    {
        Ice.Current current__ = new Ice.Current();
        // Same steps again for "retrieveAll"; the servant's dictionary is returned as-is, without
        // encoding.
        initCurrent__(ref current__, "retrieveAll", Ice.OperationMode.Nonmutating, context__);
        while(true)
        {
            IceInternal.Direct direct__ = new IceInternal.Direct(current__);
            Ice.Object servant__ = direct__.servant();
            if(!(servant__ is TopicManager))
            {
                direct__.destroy();
                Ice.OperationNotExistException ex__ = new Ice.OperationNotExistException();
                ex__.id = current__.id;
                ex__.facet = current__.facet;
                ex__.operation = current__.operation;
                throw ex__;
            }
            try
            {
                return ((TopicManagerOperations_)servant__).retrieveAll(current__);
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
            finally
            {
                direct__.destroy();
            }
        }
    }

    public Ice.SliceChecksumDict getSliceChecksums(Ice.Context context__)
    {
        Ice.Current current__ = new Ice.Current();
        // Same steps for "getSliceChecksums"; the servant's dictionary reaches the caller
        // directly.
        initCurrent__(ref current__, "getSliceChecksums", Ice.OperationMode.Nonmutating, context__);
        while(true)
        {
            IceInternal.Direct direct__ = new IceInternal.Direct(current__);
            Ice.Object servant__ = direct__.servant();
            if(!(servant__ is TopicManager))
            {
                direct__.destroy();
                Ice.OperationNotExistException ex__ = new Ice.OperationNotExistException();
                ex__.id = current__.id;
                ex__.facet = current__.facet;
                ex__.operation = current__.operation;
                throw ex__;
            }
            try
            {
                return ((TopicManagerOperations_)servant__).getSliceChecksums(current__);
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
            finally
            {
                direct__.destroy();
            }
        }
    }
}

/// <summary>
/// Remote delegate for topics, following the TopicManagerDelM_ pattern; the parameter order written
/// here must match the reads in the matching TopicDisp_ handler.
/// </summary>
public sealed class TopicDelM_ : Ice.ObjectDelM_, TopicDel_
{
    public string getName(Ice.Context context__)
    {
        IceInternal.Outgoing og__ = new IceInternal.Outgoing(this, "getName", Ice.OperationMode.Nonmutating, context__);
        if(!og__.invoke())
        {
            try
            {
                og__.istr().throwException();
            }
            catch(Ice.UserException ex__)
            {
                throw new Ice.UnknownUserException(ex__);
            }
        }
        // The whole reply body is the topic name string written by getName___.
        return og__.istr().readString();
    }

    public Ice.ObjectPrx getPublisher(Ice.Context context__)
    {
        IceInternal.Outgoing og__ = new IceInternal.Outgoing(this, "getPublisher", Ice.OperationMode.Nonmutating, context__);
        if(!og__.invoke())
        {
            try
            {
                og__.istr().throwException();
            }
            catch(Ice.UserException ex__)
            {
                throw new Ice.UnknownUserException(ex__);
            }
        }
        return og__.istr().readProxy();
    }

    public void subscribe(QoS theQoS, Ice.ObjectPrx subscriber, Ice.Context context__)
    {
        IceInternal.Outgoing og__ = new IceInternal.Outgoing(this, "subscribe", Ice.OperationMode.Normal, context__);
        IceInternal.BasicStream os__ = og__.ostr();
        // QoS goes first, then the subscriber proxy, the order in which subscribe___ reads them.
        QoSHelper.write(os__, theQoS);
        os__.writeProxy(subscriber);
        // subscribe declares no user exceptions, so any user exception that arrives is wrapped as
        // UnknownUserException, and a successful reply is not read further.
        if(!og__.invoke())
        {
            try
            {
                og__.istr().throwException();
            }
            catch(Ice.UserException ex__)
            {
                throw new Ice.UnknownUserException(ex__);
            }
        }
    }

    public Ice.ObjectPrx subscribeAndGetPublisher(QoS theQoS, Ice.ObjectPrx subscriber, Ice.Context context__)
    {
        IceInternal.Outgoing og__ = new IceInternal.Outgoing(this, "subscribeAndGetPublisher", Ice.OperationMode.Normal, context__);
        IceInternal.BasicStream os__ = og__.ostr();
        // Same parameter order as subscribe: QoS dictionary, then subscriber proxy.
        QoSHelper.write(os__, theQoS);
        os__.writeProxy(subscriber);
        if(!og__.invoke())
        {
            try
            {
                // AlreadySubscribed and BadQoS reach the caller as themselves; any other user
                // exception becomes UnknownUserException.
                og__.istr().throwException();
            }
            catch(AlreadySubscribed)
            {
                throw;
            }
            catch(BadQoS)
            {
                throw;
            }
            catch(Ice.UserException ex__)
            {
                throw new Ice.UnknownUserException(ex__);
            }
        }
        return og__.istr().readProxy();
    }

    public void unsubscribe(Ice.ObjectPrx subscriber, Ice.Context context__)
    {
        // Sent as Idempotent, the same mode unsubscribe___ checks for; the request body is only
        // the subscriber proxy.
        IceInternal.Outgoing og__ = new IceInternal.Outgoing(this, "unsubscribe", Ice.OperationMode.Idempotent, context__);
        IceInternal.BasicStream os__ = og__.ostr();
        os__.writeProxy(subscriber);
        if(!og__.invoke())
        {
            try
            {
                og__.istr().throwException();
            }
            catch(Ice.UserException ex__)
            {
                throw new Ice.UnknownUserException(ex__);
            }
        }
    }

    public void link(TopicPrx linkTo, int cost, Ice.Context context__)
    {
        IceInternal.Outgoing og__ = new IceInternal.Outgoing(this, "link", Ice.OperationMode.Normal, context__);
        IceInternal.BasicStream os__ = og__.ostr();
        // Topic proxy before cost, matching the reads in link___.
        TopicPrxHelper.write__(os__, linkTo);
        os__.writeInt(cost);
        if(!og__.invoke())
        {
            try
            {
                // LinkExists is rethrown as itself; other user exceptions are wrapped.
                og__.istr().throwException();
            }
            catch(LinkExists)
            {
                throw;
            }
            catch(Ice.UserException ex__)
            {
                throw new Ice.UnknownUserException(ex__);
            }
        }
    }

    public void unlink(TopicPrx linkTo, Ice.Context context__)
    {
        IceInternal.Outgoing og__ = new IceInternal.Outgoing(this, "unlink", Ice.OperationMode.Normal, context__);
        IceInternal.BasicStream os__ = og__.ostr();
        TopicPrxHelper.write__(os__, linkTo);
        if(!og__.invoke())
        {
            try
            {
                // NoSuchLink is rethrown as itself; other user exceptions are wrapped.
                og__.istr().throwException();
            }
            catch(NoSuchLink)
            {
                throw;
            }
            catch(Ice.UserException ex__)
            {
                throw new Ice.UnknownUserException(ex__);
            }
        }
    }

    public LinkInfo[] getLinkInfoSeq(Ice.Context context__)
    {
        IceInternal.Outgoing og__ = new IceInternal.Outgoing(this, "getLinkInfoSeq", Ice.OperationMode.Nonmutating, context__);
        if(!og__.invoke())
        {
            try
            {
                og__.istr().throwException();
            }
            catch(Ice.UserException ex__)
            {
                throw new Ice.UnknownUserException(ex__);
            }
        }
        IceInternal.BasicStream is__ = og__.istr();
        // The element count precedes the elements; a null array on the server arrives here as
        // count zero and yields an empty array, not null.
        int ret__seq__ = is__.readSize();
        // startSeq before the loop, checkSeq and endElement after each element, and endSeq after
        // the loop are made in this order, so the stream can follow the sequence as it is read.
        is__.startSeq(ret__seq__, 6);
        LinkInfo[] ret__ = new LinkInfo[ret__seq__];
        for(int i__ = 0; i__ < ret__seq__; i__++)
        {
            // Each element is created empty and then filled by read__, which reads proxy, name and
            // cost in wire order.
            ret__[i__] = new LinkInfo();
            ret__[i__].read__(is__);
            is__.checkSeq();
            is__.endElement();
        }
        is__.endSeq(ret__seq__);
        return ret__;
    }

    public void destroy(Ice.Context context__)
    {
        // destroy sends no parameters and expects no return value; only user exceptions are
        // examined in the reply, and all of them are wrapped.
        IceInternal.Outgoing og__ = new IceInternal.Outgoing(this, "destroy", Ice.OperationMode.Normal, context__);
        if(!og__.invoke())
        {
            try
            {
                og__.istr().throwException();
            }
            catch(Ice.UserException ex__)
            {
                throw new Ice.UnknownUserException(ex__);
            }
        }
    }
}

/// <summary>
/// Local-call delegate for topics; each method mirrors TopicManagerDelD_, with a Topic type check
/// and a cast to TopicOperations_.
/// </summary>
public sealed class TopicDelD_ : Ice.ObjectDelD_, TopicDel_
{
    public string getName(Ice.Context context__)
    {
        Ice.Current current__ = new Ice.Current();
        initCurrent__(ref current__, "getName", Ice.OperationMode.Nonmutating, context__);
        while(true)
        {
            IceInternal.Direct direct__ = new IceInternal.Direct(current__);
            Ice.Object servant__ = direct__.servant();
            // Only a Topic servant is accepted; anything else is reported as
            // OperationNotExistException built from the Current.
            if(!(servant__ is Topic))
            {
                direct__.destroy();
                Ice.OperationNotExistException ex__ = new Ice.OperationNotExistException();
                ex__.id = current__.id;
                ex__.facet = current__.facet;
                ex__.operation = current__.operation;
                throw ex__;
            }
            try
            {
                return ((TopicOperations_)servant__).getName(current__);
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
            finally
            {
                direct__.destroy();
            }
        }
    }

    public Ice.ObjectPrx getPublisher(Ice.Context context__)
    {
        Ice.Current current__ = new Ice.Current();
        initCurrent__(ref current__, "getPublisher", Ice.OperationMode.Nonmutating, context__);
        while(true)
        {
            IceInternal.Direct direct__ = new IceInternal.Direct(current__);
            Ice.Object servant__ = direct__.servant();
            if(!(servant__ is Topic))
            {
                direct__.destroy();
                Ice.OperationNotExistException ex__ = new Ice.OperationNotExistException();
                ex__.id = current__.id;
                ex__.facet = current__.facet;
                ex__.operation = current__.operation;
                throw ex__;
            }
            try
            {
                return ((TopicOperations_)servant__).getPublisher(current__);
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
            finally
            {
                direct__.destroy();
            }
        }
    }

    public void subscribe(QoS theQoS, Ice.ObjectPrx subscriber, Ice.Context context__)
    {
        Ice.Current current__ = new Ice.Current();
        initCurrent__(ref current__, "subscribe", Ice.OperationMode.Normal, context__);
        while(true)
        {
            IceInternal.Direct direct__ = new IceInternal.Direct(current__);
            Ice.Object servant__ = direct__.servant();
            if(!(servant__ is Topic))
            {
                direct__.destroy();
                Ice.OperationNotExistException ex__ = new Ice.OperationNotExistException();
                ex__.id = current__.id;
                ex__.facet = current__.facet;
                ex__.operation = current__.operation;
                throw ex__;
            }
            // Void operations return right after the servant call, so the finally block still
            // destroys Direct on the success path.
            try
            {
                ((TopicOperations_)servant__).subscribe(theQoS, subscriber, current__);
                return;
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
            finally
            {
                direct__.destroy();
            }
        }
    }

    public Ice.ObjectPrx subscribeAndGetPublisher(QoS theQoS, Ice.ObjectPrx subscriber, Ice.Context context__)
    {
        Ice.Current current__ = new Ice.Current();
        initCurrent__(ref current__, "subscribeAndGetPublisher", Ice.OperationMode.Normal, context__);
        while(true)
        {
            IceInternal.Direct direct__ = new IceInternal.Direct(current__);
            Ice.Object servant__ = direct__.servant();
            if(!(servant__ is Topic))
            {
                direct__.destroy();
                Ice.OperationNotExistException ex__ = new Ice.OperationNotExistException();
                ex__.id = current__.id;
                ex__.facet = current__.facet;
                ex__.operation = current__.operation;
                throw ex__;
            }
            try
            {
                return ((TopicOperations_)servant__).subscribeAndGetPublisher(theQoS, subscriber, current__);
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
            finally
            {
                direct__.destroy();
            }
        }
    }

    public void unsubscribe(Ice.ObjectPrx subscriber, Ice.Context context__)
    {
        Ice.Current current__ = new Ice.Current();
        // The Current carries Idempotent for unsubscribe, the same mode the remote path uses.
        initCurrent__(ref current__, "unsubscribe", Ice.OperationMode.Idempotent, context__);
        while(true)
        {
            IceInternal.Direct direct__ = new IceInternal.Direct(current__);
            Ice.Object servant__ = direct__.servant();
            if(!(servant__ is Topic))
            {
                direct__.destroy();
                Ice.OperationNotExistException ex__ = new Ice.OperationNotExistException();
                ex__.id = current__.id;
                ex__.facet = current__.facet;
                ex__.operation = current__.operation;
                throw ex__;
            }
            try
            {
                ((TopicOperations_)servant__).unsubscribe(subscriber, current__);
                return;
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
            finally
            {
                direct__.destroy();
            }
        }
    }

    public void link(TopicPrx linkTo, int cost, Ice.Context context__)
    {
        Ice.Current current__ = new Ice.Current();
        initCurrent__(ref current__, "link", Ice.OperationMode.Normal, context__);
        while(true)
        {
            IceInternal.Direct direct__ = new IceInternal.Direct(current__);
            Ice.Object servant__ = direct__.servant();
            if(!(servant__ is Topic))
            {
                direct__.destroy();
                Ice.OperationNotExistException ex__ = new Ice.OperationNotExistException();
                ex__.id = current__.id;
                ex__.facet = current__.facet;
                ex__.operation = current__.operation;
                throw ex__;
            }
            try
            {
                ((TopicOperations_)servant__).link(linkTo, cost, current__);
                return;
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
            finally
            {
                direct__.destroy();
            }
        }
    }

    public void unlink(TopicPrx linkTo, Ice.Context context__)
    {
        Ice.Current current__ = new Ice.Current();
        initCurrent__(ref current__, "unlink", Ice.OperationMode.Normal, context__);
        while(true)
        {
            IceInternal.Direct direct__ = new IceInternal.Direct(current__);
            Ice.Object servant__ = direct__.servant();
            if(!(servant__ is Topic))
            {
                direct__.destroy();
                Ice.OperationNotExistException ex__ = new Ice.OperationNotExistException();
                ex__.id = current__.id;
                ex__.facet = current__.facet;
                ex__.operation = current__.operation;
                throw ex__;
            }
            try
            {
                ((TopicOperations_)servant__).unlink(linkTo, current__);
                return;
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
            finally
            {
                direct__.destroy();
            }
        }
    }

    public LinkInfo[] getLinkInfoSeq(Ice.Context context__)
    {
        Ice.Current current__ = new Ice.Current();
        initCurrent__(ref current__, "getLinkInfoSeq", Ice.OperationMode.Nonmutating, context__);
        while(true)
        {
            IceInternal.Direct direct__ = new IceInternal.Direct(current__);
            Ice.Object servant__ = direct__.servant();
            if(!(servant__ is Topic))
            {
                direct__.destroy();
                Ice.OperationNotExistException ex__ = new Ice.OperationNotExistException();
                ex__.id = current__.id;
                ex__.facet = current__.facet;
                ex__.operation = current__.operation;
                throw ex__;
            }
            try
            {
                // The servant's array is returned as-is; unlike the remote path, a null result is
                // not turned into an empty array here.
                return ((TopicOperations_)servant__).getLinkInfoSeq(current__);
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
            finally
            {
                direct__.destroy();
            }
        }
    }

    public void destroy(Ice.Context context__)
    {
        Ice.Current current__ = new Ice.Current();
        // The Current is marked Normal for destroy, as in the remote delegate; the servant's
        // destroy runs with it directly.
        initCurrent__(ref current__, "destroy", Ice.OperationMode.Normal, context__);
        while(true)
        {
            IceInternal.Direct direct__ = new IceInternal.Direct(current__);
            Ice.Object servant__ = direct__.servant();
            if(!(servant__ is Topic))
            {
                direct__.destroy();
                Ice.OperationNotExistException ex__ = new Ice.OperationNotExistException();
                ex__.id = current__.id;
                ex__.facet = current__.facet;
                ex__.operation = current__.operation;
                throw ex__;
            }
            try
            {
                ((TopicOperations_)servant__).destroy(current__);
                return;
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
            finally
            {
                direct__.destroy();
            }
        }
    }
}

}
