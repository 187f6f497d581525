/*
 * Client-side proxy for a remote topic, plus the stream codec for a dictionary that maps strings
 * to topic proxies. Each public operation has a pair of overloads that feed one private worker.
 * The worker settles the context, obtains a delegate from the base class, casts it to TopicDel_
 * and forwards the call, retrying in a loop driven by the base-class exception handlers. Static
 * cast methods turn a generic object proxy into a TopicPrxHelper, either after a remote type check
 * or without one. read__ and write__ let TopicDictHelper encode each dictionary value as a proxy.
 */
namespace IceStorm
{
    /// <summary>
    /// Every operation is synchronous: it returns only once the delegate call completes or an
    /// exception escapes the retry loop. The casts to TopicDel_ rely on createDelegateM__ and
    /// createDelegateD__ below producing Topic delegates.
    /// </summary>
    public sealed class TopicPrxHelper : Ice.ObjectPrxHelperBase, TopicPrx
    {
        /// <summary>
        /// Passes null with explicitContext__ false, so the null reaches the delegate as is rather
        /// than being swapped for emptyContext_; every parameterless overload in this class follows
        /// the same pattern.
        /// </summary>
        public void destroy()
        {
            destroy(null, false);
        }

        /// <summary>
        /// A caller-supplied null counts as an explicit request, and the worker replaces it with
        /// emptyContext_.
        /// </summary>
        public void destroy(Ice.Context context__)
        {
            destroy(context__, true);
        }

        /// <summary>
        /// The loop has no exit test: it ends only by returning after the delegate call, or by an
        /// exception thrown from getDelegate__, the delegate or a handler. No two-way check is made
        /// here, unlike the operations that return a value.
        /// </summary>
        private void destroy(Ice.Context context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = emptyContext_;
            }
            for(int cnt__ = 0;; ++cnt__)
            {
                // Reset to null on each pass, so a failure inside getDelegate__ hands the handler
                // null rather than the previous attempt's delegate.
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    delBase__ = getDelegate__();
                    TopicDel_ del__ = (TopicDel_)delBase__;
                    del__.destroy(context__);
                    return;
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    // The plain wrapper handler takes no retry count; if it returns, the loop runs
                    // again and cnt__ grows only through ++cnt__.
                    handleExceptionWrapper__(delBase__, ex__);
                }
                catch(Ice.LocalException ex__)
                {
                    // The handler's returned count replaces cnt__, so the handler controls how
                    // many attempts remain; for example, a return of 1 on the first failure makes
                    // the next pass run with cnt__ equal to 2.
                    cnt__ = handleException__(delBase__, ex__, cnt__);
                }
            }
        }

        public LinkInfo[] getLinkInfoSeq()
        {
            return getLinkInfoSeq(null, false);
        }

        public LinkInfo[] getLinkInfoSeq(Ice.Context context__)
        {
            return getLinkInfoSeq(context__, true);
        }

        /// <summary>
        /// Returns a value, so checkTwowayOnly__ runs inside the try before any delegate is
        /// fetched.
        /// </summary>
        private LinkInfo[] getLinkInfoSeq(Ice.Context context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = emptyContext_;
            }
            for(int cnt__ = 0;; ++cnt__)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__("getLinkInfoSeq");
                    delBase__ = getDelegate__();
                    TopicDel_ del__ = (TopicDel_)delBase__;
                    return del__.getLinkInfoSeq(context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    // Unlike destroy, this operation sends wrapper exceptions to the relaxed
                    // handler, which, like handleException__, receives and returns the retry
                    // count.
                    cnt__ = handleExceptionWrapperRelaxed__(delBase__, ex__, cnt__);
                }
                catch(Ice.LocalException ex__)
                {
                    cnt__ = handleException__(delBase__, ex__, cnt__);
                }
            }
        }

        public string getName()
        {
            return getName(null, false);
        }

        public string getName(Ice.Context context__)
        {
            return getName(context__, true);
        }

        /// <summary>
        /// Same retry shape as getLinkInfoSeq: a two-way check, relaxed wrapper handling, and
        /// retries driven by the returned count.
        /// </summary>
        private string getName(Ice.Context context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = emptyContext_;
            }
            for(int cnt__ = 0;; ++cnt__)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__("getName");
                    delBase__ = getDelegate__();
                    TopicDel_ del__ = (TopicDel_)delBase__;
                    return del__.getName(context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    cnt__ = handleExceptionWrapperRelaxed__(delBase__, ex__, cnt__);
                }
                catch(Ice.LocalException ex__)
                {
                    cnt__ = handleException__(delBase__, ex__, cnt__);
                }
            }
        }

        public Ice.ObjectPrx getPublisher()
        {
            return getPublisher(null, false);
        }

        public Ice.ObjectPrx getPublisher(Ice.Context context__)
        {
            return getPublisher(context__, true);
        }

        /// <summary>
        /// Same shape as getName; the proxy is returned exactly as the delegate produced it.
        /// </summary>
        private Ice.ObjectPrx getPublisher(Ice.Context context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = emptyContext_;
            }
            for(int cnt__ = 0;; ++cnt__)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__("getPublisher");
                    delBase__ = getDelegate__();
                    TopicDel_ del__ = (TopicDel_)delBase__;
                    return del__.getPublisher(context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    cnt__ = handleExceptionWrapperRelaxed__(delBase__, ex__, cnt__);
                }
                catch(Ice.LocalException ex__)
                {
                    cnt__ = handleException__(delBase__, ex__, cnt__);
                }
            }
        }

        public void link(TopicPrx linkTo, int cost)
        {
            link(linkTo, cost, null, false);
        }

        public void link(TopicPrx linkTo, int cost, Ice.Context context__)
        {
            link(linkTo, cost, context__, true);
        }

        /// <summary>
        /// link returns nothing yet still requires a two-way proxy, unlike destroy and subscribe.
        /// Wrapper exceptions go to the plain handler, so only the loop advances the count in that
        /// case.
        /// </summary>
        private void link(TopicPrx linkTo, int cost, Ice.Context context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = emptyContext_;
            }
            for(int cnt__ = 0;; ++cnt__)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__("link");
                    delBase__ = getDelegate__();
                    TopicDel_ del__ = (TopicDel_)delBase__;
                    del__.link(linkTo, cost, context__);
                    return;
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(delBase__, ex__);
                }
                catch(Ice.LocalException ex__)
                {
                    cnt__ = handleException__(delBase__, ex__, cnt__);
                }
            }
        }

        public void subscribe(QoS theQoS, Ice.ObjectPrx subscriber)
        {
            subscribe(theQoS, subscriber, null, false);
        }

        public void subscribe(QoS theQoS, Ice.ObjectPrx subscriber, Ice.Context context__)
        {
            subscribe(theQoS, subscriber, context__, true);
        }

        /// <summary>
        /// There is no two-way check here, as with destroy; theQoS and subscriber are forwarded
        /// untouched, so the same arguments are resent on every retry.
        /// </summary>
        private void subscribe(QoS theQoS, Ice.ObjectPrx subscriber, Ice.Context context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = emptyContext_;
            }
            for(int cnt__ = 0;; ++cnt__)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    delBase__ = getDelegate__();
                    TopicDel_ del__ = (TopicDel_)delBase__;
                    del__.subscribe(theQoS, subscriber, context__);
                    return;
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(delBase__, ex__);
                }
                catch(Ice.LocalException ex__)
                {
                    cnt__ = handleException__(delBase__, ex__, cnt__);
                }
            }
        }

        public Ice.ObjectPrx subscribeAndGetPublisher(QoS theQoS, Ice.ObjectPrx subscriber)
        {
            return subscribeAndGetPublisher(theQoS, subscriber, null, false);
        }

        public Ice.ObjectPrx subscribeAndGetPublisher(QoS theQoS, Ice.ObjectPrx subscriber, Ice.Context context__)
        {
            return subscribeAndGetPublisher(theQoS, subscriber, context__, true);
        }

        /// <summary>
        /// Combines the two-way check of getPublisher with the plain wrapper handler that subscribe
        /// uses.
        /// </summary>
        private Ice.ObjectPrx subscribeAndGetPublisher(QoS theQoS, Ice.ObjectPrx subscriber, Ice.Context context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = emptyContext_;
            }
            for(int cnt__ = 0;; ++cnt__)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__("subscribeAndGetPublisher");
                    delBase__ = getDelegate__();
                    TopicDel_ del__ = (TopicDel_)delBase__;
                    return del__.subscribeAndGetPublisher(theQoS, subscriber, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(delBase__, ex__);
                }
                catch(Ice.LocalException ex__)
                {
                    cnt__ = handleException__(delBase__, ex__, cnt__);
                }
            }
        }

        public void unlink(TopicPrx linkTo)
        {
            unlink(linkTo, null, false);
        }

        public void unlink(TopicPrx linkTo, Ice.Context context__)
        {
            unlink(linkTo, context__, true);
        }

        /// <summary>
        /// Mirrors link: it requires a two-way proxy and uses the plain wrapper handler.
        /// </summary>
        private void unlink(TopicPrx linkTo, Ice.Context context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = emptyContext_;
            }
            for(int cnt__ = 0;; ++cnt__)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__("unlink");
                    delBase__ = getDelegate__();
                    TopicDel_ del__ = (TopicDel_)delBase__;
                    del__.unlink(linkTo, context__);
                    return;
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(delBase__, ex__);
                }
                catch(Ice.LocalException ex__)
                {
                    cnt__ = handleException__(delBase__, ex__, cnt__);
                }
            }
        }

        public void unsubscribe(Ice.ObjectPrx subscriber)
        {
            unsubscribe(subscriber, null, false);
        }

        public void unsubscribe(Ice.ObjectPrx subscriber, Ice.Context context__)
        {
            unsubscribe(subscriber, context__, true);
        }

        /// <summary>
        /// There is no two-way check, but wrapper exceptions go to the relaxed handler together
        /// with the retry count, unlike subscribe.
        /// </summary>
        private void unsubscribe(Ice.ObjectPrx subscriber, Ice.Context context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = emptyContext_;
            }
            for(int cnt__ = 0;; ++cnt__)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    delBase__ = getDelegate__();
                    TopicDel_ del__ = (TopicDel_)delBase__;
                    del__.unsubscribe(subscriber, context__);
                    return;
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    cnt__ = handleExceptionWrapperRelaxed__(delBase__, ex__, cnt__);
                }
                catch(Ice.LocalException ex__)
                {
                    cnt__ = handleException__(delBase__, ex__, cnt__);
                }
            }
        }
        
        /// <summary>
        /// Returns the same instance without a remote call when b already implements TopicPrx.
        /// Otherwise ice_isA asks the target whether it is a ::IceStorm::Topic and, if so, copies b
        /// into a new helper. A null input and a negative answer both yield null.
        /// </summary>
        public static TopicPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            if(b is TopicPrx)
            {
                return (TopicPrx)b;
            }
            if(b.ice_isA("::IceStorm::Topic"))
            {
                TopicPrxHelper h = new TopicPrxHelper();
                h.copyFrom__(b);
                return h;
            }
            return null;
        }

        /// <summary>
        /// Same as the one-argument form, except that ctx is sent along with the ice_isA request.
        /// </summary>
        public static TopicPrx checkedCast(Ice.ObjectPrx b, Ice.Context ctx)
        {
            if(b == null)
            {
                return null;
            }
            if(b is TopicPrx)
            {
                return (TopicPrx)b;
            }
            if(b.ice_isA("::IceStorm::Topic", ctx))
            {
                TopicPrxHelper h = new TopicPrxHelper();
                h.copyFrom__(b);
                return h;
            }
            return null;
        }

        /// <summary>
        /// The TopicPrx shortcut is skipped because the check applies to the facet proxy bb, not to
        /// b. A missing facet surfaces as FacetNotExistException, which is swallowed, so the method
        /// returns null just as it does for a type mismatch.
        /// </summary>
        public static TopicPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA("::IceStorm::Topic"))
                {
                    TopicPrxHelper h = new TopicPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        /// <summary>
        /// Facet form with a context attached to the ice_isA request; it yields null in the same
        /// cases as above.
        /// </summary>
        public static TopicPrx checkedCast(Ice.ObjectPrx b, string f, Ice.Context ctx)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA("::IceStorm::Topic", ctx))
                {
                    TopicPrxHelper h = new TopicPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        /// <summary>
        /// Makes no remote check: any non-null proxy is wrapped, so a wrong type only shows up when
        /// an operation is invoked.
        /// </summary>
        public static TopicPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            TopicPrxHelper h = new TopicPrxHelper();
            h.copyFrom__(b);
            return h;
        }

        /// <summary>
        /// Wraps the facet proxy without contacting the target, so a missing facet is not detected
        /// here.
        /// </summary>
        public static TopicPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            TopicPrxHelper h = new TopicPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// Factory hook for getDelegate__; it must return a Topic delegate, or the casts to
        /// TopicDel_ in the operations would fail.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new TopicDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new TopicDelD_();
        }

        /// <summary>
        /// Null is passed straight to writeProxy, and read__ returns null when readProxy yields
        /// null.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, TopicPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        /// <summary>
        /// Wraps the decoded proxy in a new helper, so the caller gets a TopicPrx without any
        /// remote type check.
        /// </summary>
        public static TopicPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                TopicPrxHelper result = new TopicPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
    
    /// <summary>
    /// Encodes a TopicDict as a size followed by that many pairs, each a string key and then a
    /// topic proxy.
    /// </summary>
    public sealed class TopicDictHelper
    {
        public static void write(IceInternal.BasicStream os__, TopicDict v__)
        {
            // A null dictionary is written as size 0, so read returns an empty TopicDict rather
            // than null, and the two cannot be told apart after a round trip.
            if(v__ == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(v__.Count);
                // Each entry is cast to string and TopicPrx; an entry of any other type throws
                // InvalidCastException partway through, after the size has already been written.
                foreach(System.Collections.DictionaryEntry e__ in v__)
                {
                    os__.writeString((string)e__.Key);
                    TopicPrxHelper.write__(os__, (TopicPrx)e__.Value);
                }
            }
        }
        
        /// <summary>
        /// Expects the layout that write produces: readSize gives the entry count, and each pass
        /// then reads one key and one proxy, in that order.
        /// </summary>
        public static TopicDict read(IceInternal.BasicStream is__)
        {
            int sz__ = is__.readSize();
            TopicDict r__ = new TopicDict();
            for(int i__ = 0; i__ < sz__; ++i__)
            {
                string k__;
                k__ = is__.readString();
                TopicPrx v__;
                v__ = TopicPrxHelper.read__(is__);
                // Stores through the indexer rather than an add call; a null proxy from read__ is
                // stored as a null value.
                r__[k__] = v__;
            }
            return r__;
        }
    }
}
