// Stand-in for the Ice runtime's client side: proxies, their retry rules and the marshalled and collocated delegates.
namespace Ice
{
    public interface ObjectPrx
    {
        bool ice_isA(string id__);
        bool ice_isA(string id__, Context context__);
        ObjectPrx ice_facet(string facet);
        Identity ice_getIdentity();
    }

    public interface ObjectDel_
    {
        bool ice_isA(string id__, Context context__);
    }

    public class ObjectPrxHelperBase : ObjectPrx
    {
        protected static readonly Context emptyContext_ = new Context();

        internal Communicator communicator_;
        internal Identity identity_;
        internal string facet_ = "";
        internal string endpoint_;
        private ObjectDel_ delegate_;

        public bool ice_isA(string id__)
        {
            return ice_isA(id__, null);
        }

        public bool ice_isA(string id__, Context context__)
        {
            for(int cnt__ = 0;; ++cnt__)
            {
                ObjectDel_ del__ = null;
                try
                {
                    del__ = getDelegate__();
                    return del__.ice_isA(id__, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    cnt__ = handleExceptionWrapperRelaxed__(del__, ex__, cnt__);
                }
                catch(LocalException ex__)
                {
                    cnt__ = handleException__(del__, ex__, cnt__);
                }
            }
        }

        public ObjectPrx ice_facet(string facet)
        {
            ObjectPrxHelperBase p = new ObjectPrxHelperBase();
            p.copyFrom__(this);
            p.facet_ = facet;
            return p;
        }

        public Identity ice_getIdentity()
        {
            return identity_;
        }

        public override string ToString()
        {
            return identity_.name + (facet_ == "" ? "" : " -f " + facet_) + ":" + endpoint_;
        }

        public void copyFrom__(ObjectPrx from)
        {
            ObjectPrxHelperBase h = (ObjectPrxHelperBase)from;
            communicator_ = h.communicator_;
            identity_ = h.identity_;
            facet_ = h.facet_;
            endpoint_ = h.endpoint_;
        }

        public ObjectDel_ getDelegate__()
        {
            if(delegate_ == null)
            {
                ObjectAdapter adapter = ObjectAdapter.find__(endpoint_);
                if(adapter != null && adapter.getCommunicator() == communicator_)
                {
                    ObjectDelD_ d = createDelegateD__();
                    d.adapter__ = adapter;
                    d.proxy__ = this;
                    delegate_ = d;
                }
                else
                {
                    ObjectDelM_ m = createDelegateM__();
                    m.proxy__ = this;
                    delegate_ = m;
                }
            }
            return delegate_;
        }

        protected virtual ObjectDelM_ createDelegateM__()
        {
            return new ObjectDelM_();
        }

        protected virtual ObjectDelD_ createDelegateD__()
        {
            return new ObjectDelD_();
        }

        /// <summary>
        /// In Ice this check throws TwowayOnlyException when the proxy is not two-way.
        /// </summary>
        public void checkTwowayOnly__(string name)
        {
            // Every proxy of this runtime is two-way, so no call is refused here.
        }

        /// <summary>
        /// Only a first ConnectionRefusedException (cnt 0) gets another attempt, and every other
        /// failure is rethrown at once. In Ice, retries follow the Ice.RetryIntervals property.
        /// </summary>
        public int handleException__(ObjectDel_ delegate__, LocalException ex, int cnt)
        {
            delegate_ = null;
            if(!(ex is ConnectionRefusedException) || cnt > 0)
            {
                throw ex;
            }
            return cnt;
        }

        public void handleExceptionWrapper__(ObjectDel_ delegate__, IceInternal.LocalExceptionWrapper ex)
        {
            delegate_ = null;
            throw ex.get();
        }

        public int handleExceptionWrapperRelaxed__(ObjectDel_ delegate__, IceInternal.LocalExceptionWrapper ex, int cnt)
        {
            delegate_ = null;
            if(cnt > 0)
            {
                throw ex.get();
            }
            return cnt;
        }
    }

    public class ObjectDelM_ : ObjectDel_
    {
        internal ObjectPrxHelperBase proxy__;

        public bool ice_isA(string id__, Context context__)
        {
            IceInternal.Outgoing og__ = new IceInternal.Outgoing(this, "ice_isA", OperationMode.Nonmutating, context__);
            og__.ostr().writeString(id__);
            og__.invoke();
            return og__.istr().readBool();
        }
    }

    public class ObjectDelD_ : ObjectDel_
    {
        internal ObjectAdapter adapter__;
        internal ObjectPrxHelperBase proxy__;

        protected void initCurrent__(ref Current current, string operation, OperationMode mode, Context context)
        {
            current.adapter = adapter__;
            current.id = proxy__.identity_;
            current.facet = proxy__.facet_;
            current.operation = operation;
            current.mode = mode;
            current.ctx = context;
        }

        public bool ice_isA(string id__, Context context__)
        {
            Current current__ = new Current();
            initCurrent__(ref current__, "ice_isA", OperationMode.Nonmutating, context__);
            return new IceInternal.Direct(current__).servant().ice_isA(id__, current__);
        }
    }
}
