/*
 * Defines the client and server sides of a remote Admin object whose single operation is shutdown.
 * A caller holds an AdminPrx, implemented by AdminPrxHelper, which retries the call through a
 * delegate: AdminDelM_ marshals it as an outgoing request, and AdminDelD_ invokes an in-process
 * servant directly. On the server, AdminDisp_.dispatch__ looks the operation name up in a sorted
 * table and routes shutdown to the servant's abstract shutdown(Current). Type checks compare
 * against ids__, and checkedCast runs that check remotely before wrapping a proxy.
 */
namespace IcePatch2
{
    public interface AdminPrx : Ice.ObjectPrx
    {
        void shutdown();
        void shutdown(Ice.Context context__);
    }
}
namespace IcePatch2
{
    public interface AdminDel_ : Ice.ObjectDel_
    {
        void shutdown(Ice.Context context__);
    }
}
namespace IcePatch2
{
    public sealed class AdminDelD_ : Ice.ObjectDelD_, AdminDel_
    {
        /// <summary>
        /// Direct path: builds the Current a dispatched request would carry and calls the servant
        /// without marshalling.
        /// </summary>
        public void shutdown(Ice.Context context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "shutdown", Ice.OperationMode.Normal, context__);
            // Every path through the body returns or throws, so the loop body runs only once.
            while(true)
            {
                IceInternal.Direct direct__ = new IceInternal.Direct(current__);
                Ice.Object servant__ = direct__.servant();
                // The servant is not an Admin, so this reports OperationNotExist using the
                // target's identity, facet and operation. Direct is destroyed by hand first,
                // because this throw happens before the try whose finally would release it.
                if(!(servant__ is Admin))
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
                    ((AdminOperations_)servant__).shutdown(current__);
                    return;
                }
                catch(Ice.LocalException ex__)
                {
                    // The wrapper sends the failure to the LocalExceptionWrapper handler in
                    // AdminPrxHelper's loop, not the plain LocalException handler that updates the
                    // retry count.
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
namespace IcePatch2
{
    /// <summary>
    /// Server skeleton: a servant subclasses this and implements shutdown(Current); the type-ID
    /// members and dispatch__ come with it.
    /// </summary>
    public abstract class AdminDisp_ : Ice.ObjectImpl, Admin
    {
        #region Slice operations

        //
        // Operation signatures.
        //
        // void shutdown();
        //
        public abstract void shutdown(Ice.Current current__);
        /// <summary>
        /// The overload without a Current passes defaultCurrent, for calls made on the servant
        /// in-process.
        /// </summary>
        public void shutdown()
        {
            shutdown(Ice.ObjectImpl.defaultCurrent);
        }

        #endregion

        #region Slice type-related members

        //
        // Slice type ID's.
        //
        public static new readonly string[] ids__ =
        {
            "::Ice::Object",
            "::IcePatch2::Admin"
        };

        /// <summary>
        /// Mono scans ids__ linearly; elsewhere a binary search needs ids__ sorted under the
        /// invariant comparer. Example: "::IcePatch2::Admin" is found at index 1, so the result is
        /// true; an unknown ID gives a negative index and false.
        /// </summary>
        public override bool ice_isA(string s)
        {
            if(IceInternal.AssemblyUtil.runtime_ == IceInternal.AssemblyUtil.Runtime.Mono)
            {
                for(int i = 0; i < ids__.Length; ++i)
                {
                    if(ids__[i] == s)
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                return System.Array.BinarySearch(ids__, s, System.Collections.Comparer.DefaultInvariant) >= 0;
            }
        }

        /// <summary>
        /// Same check as above; the Current is not used.
        /// </summary>
        public override bool ice_isA(string s, Ice.Current current__)
        {
            if(IceInternal.AssemblyUtil.runtime_ == IceInternal.AssemblyUtil.Runtime.Mono)
            {
                for(int i = 0; i < ids__.Length; ++i)
                {
                    if(ids__[i] == s)
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                return System.Array.BinarySearch(ids__, s, System.Collections.Comparer.DefaultInvariant) >= 0;
            }
        }

        /// <summary>
        /// Returns the static array itself, not a copy.
        /// </summary>
        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        /// <summary>
        /// Index 1 holds the Admin ID only because it sorts after "::Ice::Object"; reordering ids__
        /// changes this result.
        /// </summary>
        public override string ice_id()
        {
            return ids__[1];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[1];
        }

        public static new string ice_staticId()
        {
            return ids__[1];
        }

        #endregion

        #region Operation dispatch

        private static new readonly string[] all__ =
        {
            "ice_id",
            "ice_ids",
            "ice_isA",
            "ice_ping",
            "shutdown"
        };

        /// <summary>
        /// Checks the request's mode against Normal before calling the servant; shutdown returns
        /// nothing, so there is no reply payload to write.
        /// </summary>
        public static IceInternal.DispatchStatus shutdown___(Admin obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            obj__.shutdown(current__);
            return IceInternal.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// Finds the operation's index in all__; the case numbers below are positions in that
        /// sorted array. Example: "shutdown" sorts last, so pos is 4 and shutdown___ runs. Both
        /// searches give a negative pos on a miss, which is reported as OperationNotExist.
        /// </summary>
        public override IceInternal.DispatchStatus dispatch__(IceInternal.Incoming inS__, Ice.Current current__)
        {
            int pos;
            if(IceInternal.AssemblyUtil.runtime_ == IceInternal.AssemblyUtil.Runtime.Mono)
            {
                pos = 0;
                while(pos < all__.Length && all__[pos] != current__.operation)
                {
                    ++pos;
                }
                if(pos == all__.Length)
                {
                    pos = -1;
                }
            }
            else
            {
                pos = System.Array.BinarySearch(all__, current__.operation, System.Collections.Comparer.DefaultInvariant);
            }
            if(pos < 0)
            {
                return IceInternal.DispatchStatus.DispatchOperationNotExist;
            }

            switch(pos)
            {
                case 0:
                {
                    return ice_id___(this, inS__, current__);
                }
                case 1:
                {
                    return ice_ids___(this, inS__, current__);
                }
                case 2:
                {
                    return ice_isA___(this, inS__, current__);
                }
                case 3:
                {
                    return ice_ping___(this, inS__, current__);
                }
                case 4:
                {
                    return shutdown___(this, inS__, current__);
                }
            }

            // Reached only if all__ gains an entry without a matching case.
            System.Diagnostics.Debug.Assert(false);
            return IceInternal.DispatchStatus.DispatchOperationNotExist;
        }

        #endregion
    }
}
namespace IcePatch2
{
    public interface AdminOperations_
    {
        void shutdown(Ice.Current current__);
    }
}
namespace IcePatch2
{
    public interface AdminOperationsNC_
    {
        void shutdown();
    }
}
namespace IcePatch2
{
    /// <summary>
    /// Servant type: joins the Current-taking and plain shutdown signatures with Ice.Object;
    /// AdminDisp_ implements it.
    /// </summary>
    public interface Admin : Ice.Object, AdminOperations_, AdminOperationsNC_
    {
    }
}
namespace IcePatch2
{
    /// <summary>
    /// Client proxy: shutdown calls go through the shared retry loop, and the static casts build
    /// instances by copying another proxy's state.
    /// </summary>
    public sealed class AdminPrxHelper : Ice.ObjectPrxHelperBase, AdminPrx
    {
        public void shutdown()
        {
            shutdown(null, false);
        }

        public void shutdown(Ice.Context context__)
        {
            shutdown(context__, true);
        }

        /// <summary>
        /// explicitContext__ separates a caller passing null deliberately, which becomes
        /// emptyContext_, from the overload with no context, which passes null on.
        /// </summary>
        private void shutdown(Ice.Context context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = emptyContext_;
            }
            // The delegate is fetched again on each attempt. The loop ends only on success or when
            // an exception handler throws; handleException__ returns the updated attempt counter.
            for(int cnt__ = 0;; ++cnt__)
            {
                // Declared outside the try so the handlers receive the delegate that failed, or
                // null if getDelegate__ itself threw.
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    delBase__ = getDelegate__();
                    AdminDel_ del__ = (AdminDel_)delBase__;
                    del__.shutdown(context__);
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

        /// <summary>
        /// Null gives null. A proxy that already implements AdminPrx is returned as is, with no
        /// remote call. Otherwise a remote ice_isA decides, and a match is copied into a new
        /// helper.
        /// </summary>
        public static AdminPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            if(b is AdminPrx)
            {
                return (AdminPrx)b;
            }
            if(b.ice_isA("::IcePatch2::Admin"))
            {
                AdminPrxHelper h = new AdminPrxHelper();
                h.copyFrom__(b);
                return h;
            }
            return null;
        }

        public static AdminPrx checkedCast(Ice.ObjectPrx b, Ice.Context ctx)
        {
            if(b == null)
            {
                return null;
            }
            if(b is AdminPrx)
            {
                return (AdminPrx)b;
            }
            if(b.ice_isA("::IcePatch2::Admin", ctx))
            {
                AdminPrxHelper h = new AdminPrxHelper();
                h.copyFrom__(b);
                return h;
            }
            return null;
        }

        /// <summary>
        /// With a facet, the remote check always runs on the facet proxy, even when b is already an
        /// AdminPrx. A missing facet yields null instead of an exception.
        /// </summary>
        public static AdminPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA("::IcePatch2::Admin"))
                {
                    AdminPrxHelper h = new AdminPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static AdminPrx checkedCast(Ice.ObjectPrx b, string f, Ice.Context ctx)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA("::IcePatch2::Admin", ctx))
                {
                    AdminPrxHelper h = new AdminPrxHelper();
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
        /// No remote check: any non-null proxy is wrapped, so a wrong type surfaces only when an
        /// operation is invoked.
        /// </summary>
        public static AdminPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            AdminPrxHelper h = new AdminPrxHelper();
            h.copyFrom__(b);
            return h;
        }

        public static AdminPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            AdminPrxHelper h = new AdminPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// Factories the base class uses to obtain the marshalling delegate and the direct
        /// delegate.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new AdminDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new AdminDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, AdminPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// A null proxy read from the stream yields null; otherwise it is wrapped in a new helper.
        /// </summary>
        public static AdminPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                AdminPrxHelper result = new AdminPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
namespace IcePatch2
{
    /// <summary>
    /// Marshalling delegate: sends shutdown as a Normal-mode request carrying the given context.
    /// </summary>
    public sealed class AdminDelM_ : Ice.ObjectDelM_, AdminDel_
    {
        public void shutdown(Ice.Context context__)
        {
            IceInternal.Outgoing og__ = new IceInternal.Outgoing(this, "shutdown", Ice.OperationMode.Normal, context__);
            // invoke returning false means the reply carries an exception, which throwException
            // raises. shutdown declares no user exceptions, so any user exception becomes
            // UnknownUserException. Local exceptions pass through to the proxy's retry loop.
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
}
