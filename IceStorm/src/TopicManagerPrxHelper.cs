/*
 * Client-side proxy for the remote manager that creates and looks up topics. create, retrieve,
 * retrieveAll and getSliceChecksums each pass through a pair of public overloads into a private
 * worker. The worker settles the context, checks that the proxy is two-way, casts the delegate
 * from getDelegate__ to TopicManagerDel_ and retries through the base-class handlers. The static
 * casts wrap a generic proxy as a TopicManagerPrxHelper, with or without a remote ice_isA check,
 * and read__ and write__ move the proxy through a BasicStream.
 */
namespace IceStorm
{
    public sealed class TopicManagerPrxHelper : Ice.ObjectPrxHelperBase, TopicManagerPrx
    {
        /// <summary>
        /// A null context with explicitContext__ false is left as null for the delegate; the
        /// Ice.Context overload instead turns a null argument into emptyContext_.
        /// </summary>
        public TopicPrx create(string name)
        {
            return create(name, null, false);
        }

        public TopicPrx create(string name, Ice.Context context__)
        {
            return create(name, context__, true);
        }

        /// <summary>
        /// All four operations return a value, so each calls checkTwowayOnly__ before fetching a
        /// delegate. Only create sends wrapper exceptions to the plain handler, which takes no
        /// retry count; retrieve, retrieveAll and getSliceChecksums use the relaxed handler.
        /// </summary>
        private TopicPrx create(string name, Ice.Context context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = emptyContext_;
            }
            for(int cnt__ = 0;; ++cnt__)
            {
                // Cleared on each pass, so the handlers never see a delegate left over from an
                // earlier attempt.
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__("create");
                    delBase__ = getDelegate__();
                    TopicManagerDel_ del__ = (TopicManagerDel_)delBase__;
                    return del__.create(name, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(delBase__, ex__);
                }
                catch(Ice.LocalException ex__)
                {
                    // The returned count replaces cnt__ before ++cnt__ runs, so the handler
                    // decides how many retries are left.
                    cnt__ = handleException__(delBase__, ex__, cnt__);
                }
            }
        }

        public Ice.SliceChecksumDict getSliceChecksums()
        {
            return getSliceChecksums(null, false);
        }

        public Ice.SliceChecksumDict getSliceChecksums(Ice.Context context__)
        {
            return getSliceChecksums(context__, true);
        }

        /// <summary>
        /// Relaxed wrapper handling: both catch blocks feed their returned count back into cnt__.
        /// </summary>
        private Ice.SliceChecksumDict getSliceChecksums(Ice.Context context__, bool explicitContext__)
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
                    checkTwowayOnly__("getSliceChecksums");
                    delBase__ = getDelegate__();
                    TopicManagerDel_ del__ = (TopicManagerDel_)delBase__;
                    return del__.getSliceChecksums(context__);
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

        public TopicPrx retrieve(string name)
        {
            return retrieve(name, null, false);
        }

        public TopicPrx retrieve(string name, Ice.Context context__)
        {
            return retrieve(name, context__, true);
        }

        /// <summary>
        /// name is resent unchanged on each retry; the result comes straight from the delegate,
        /// with no wrapping here.
        /// </summary>
        private TopicPrx retrieve(string name, Ice.Context context__, bool explicitContext__)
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
                    checkTwowayOnly__("retrieve");
                    delBase__ = getDelegate__();
                    TopicManagerDel_ del__ = (TopicManagerDel_)delBase__;
                    return del__.retrieve(name, context__);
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

        public TopicDict retrieveAll()
        {
            return retrieveAll(null, false);
        }

        public TopicDict retrieveAll(Ice.Context context__)
        {
            return retrieveAll(context__, true);
        }

        /// <summary>
        /// Same shape as retrieve; the dictionary is returned exactly as the delegate produced it.
        /// </summary>
        private TopicDict retrieveAll(Ice.Context context__, bool explicitContext__)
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
                    checkTwowayOnly__("retrieveAll");
                    delBase__ = getDelegate__();
                    TopicManagerDel_ del__ = (TopicManagerDel_)delBase__;
                    return del__.retrieveAll(context__);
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
        /// An object that already implements TopicManagerPrx is returned as is, with no remote
        /// call. Otherwise ice_isA decides, and the method returns null for a null input or a
        /// negative answer.
        /// </summary>
        public static TopicManagerPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            if(b is TopicManagerPrx)
            {
                return (TopicManagerPrx)b;
            }
            if(b.ice_isA("::IceStorm::TopicManager"))
            {
                TopicManagerPrxHelper h = new TopicManagerPrxHelper();
                h.copyFrom__(b);
                return h;
            }
            return null;
        }

        /// <summary>
        /// The context ctx travels only with the ice_isA request.
        /// </summary>
        public static TopicManagerPrx checkedCast(Ice.ObjectPrx b, Ice.Context ctx)
        {
            if(b == null)
            {
                return null;
            }
            if(b is TopicManagerPrx)
            {
                return (TopicManagerPrx)b;
            }
            if(b.ice_isA("::IceStorm::TopicManager", ctx))
            {
                TopicManagerPrxHelper h = new TopicManagerPrxHelper();
                h.copyFrom__(b);
                return h;
            }
            return null;
        }

        /// <summary>
        /// Works on the facet proxy, so there is no local shortcut; FacetNotExistException is
        /// swallowed and gives null, as a type mismatch does.
        /// </summary>
        public static TopicManagerPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA("::IceStorm::TopicManager"))
                {
                    TopicManagerPrxHelper h = new TopicManagerPrxHelper();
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
        /// Facet check with a context attached to the ice_isA request; it returns null in the same
        /// cases as the form without a context.
        /// </summary>
        public static TopicManagerPrx checkedCast(Ice.ObjectPrx b, string f, Ice.Context ctx)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA("::IceStorm::TopicManager", ctx))
                {
                    TopicManagerPrxHelper h = new TopicManagerPrxHelper();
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
        /// Wraps any non-null proxy without asking the target, so a wrong type surfaces only when
        /// an operation runs.
        /// </summary>
        public static TopicManagerPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            TopicManagerPrxHelper h = new TopicManagerPrxHelper();
            h.copyFrom__(b);
            return h;
        }

        /// <summary>
        /// Selects the facet locally and wraps it; a missing facet goes unnoticed until a call is
        /// made.
        /// </summary>
        public static TopicManagerPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            TopicManagerPrxHelper h = new TopicManagerPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// Must yield a TopicManager delegate, since each operation casts the result of
        /// getDelegate__ to TopicManagerDel_.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new TopicManagerDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new TopicManagerDelD_();
        }

        /// <summary>
        /// Null is handed to writeProxy as is; read__ turns a null read back into null and
        /// otherwise wraps the proxy in a new helper without a type check.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, TopicManagerPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static TopicManagerPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                TopicManagerPrxHelper result = new TopicManagerPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
