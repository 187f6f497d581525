// Stand-in for the Ice runtime's communicator and object adapters: adapters are registered process-wide by endpoint name.
namespace Ice
{
    public class Communicator
    {
        public ObjectAdapter createObjectAdapter(string endpoint)
        {
            return new ObjectAdapter(this, endpoint);
        }

        public ObjectPrx stringToProxy(string proxy)
        {
            int sep = proxy.LastIndexOf(':');
            return createProxy__(new Identity(proxy.Substring(0, sep)), "", proxy.Substring(sep + 1));
        }

        internal ObjectPrx createProxy__(Identity id, string facet, string endpoint)
        {
            return new ObjectPrxHelperBase { communicator_ = this, identity_ = id, facet_ = facet, endpoint_ = endpoint };
        }
    }

    public class ObjectAdapter
    {
        private static readonly System.Collections.Generic.Dictionary<string, ObjectAdapter> adapters_ = new();

        private readonly System.Collections.Generic.Dictionary<Identity, System.Collections.Generic.Dictionary<string, Object>> servants_ = new();
        private readonly Communicator communicator_;
        private readonly string endpoint_;
        private bool deactivated_;

        /// <summary>
        /// Ice adapters take their endpoints from configuration and dispatch only after activate.
        /// Here the name itself is the endpoint key and requests are served at once. A second
        /// adapter with the same name makes Dictionary.Add throw ArgumentException, where Ice
        /// throws AlreadyRegisteredException.
        /// </summary>
        internal ObjectAdapter(Communicator communicator, string endpoint)
        {
            communicator_ = communicator;
            endpoint_ = endpoint;
            lock(adapters_)
            {
                adapters_.Add(endpoint, this);
            }
        }

        public Communicator getCommunicator()
        {
            return communicator_;
        }

        public ObjectPrx add(Object servant, Identity id)
        {
            return addFacet(servant, id, "");
        }

        /// <summary>
        /// Adding the same identity and facet again silently replaces the servant, where Ice throws
        /// AlreadyRegisteredException.
        /// </summary>
        public ObjectPrx addFacet(Object servant, Identity id, string facet)
        {
            lock(servants_)
            {
                if(!servants_.TryGetValue(id, out var facets))
                {
                    servants_[id] = facets = new();
                }
                facets[facet] = servant;
            }
            return communicator_.createProxy__(id, facet, endpoint_);
        }

        public void remove(Identity id)
        {
            lock(servants_)
            {
                servants_.Remove(id);
            }
        }

        public ObjectPrx createProxy(Identity id)
        {
            return communicator_.createProxy__(id, "", endpoint_);
        }

        public void deactivate()
        {
            deactivated_ = true;
            lock(adapters_)
            {
                adapters_.Remove(endpoint_);
            }
        }

        internal Object servant__(Current current)
        {
            if(deactivated_)
            {
                throw new ConnectionRefusedException(endpoint_);
            }
            System.Collections.Generic.Dictionary<string, Object> facets;
            Object servant = null;
            lock(servants_)
            {
                if(servants_.TryGetValue(current.id, out facets))
                {
                    facets.TryGetValue(current.facet, out servant);
                }
            }
            if(servant == null)
            {
                RequestFailedException ex = facets == null ? new ObjectNotExistException() : new FacetNotExistException();
                ex.id = current.id;
                ex.facet = current.facet;
                ex.operation = current.operation;
                throw ex;
            }
            return servant;
        }

        internal static ObjectAdapter find__(string endpoint)
        {
            lock(adapters_)
            {
                adapters_.TryGetValue(endpoint, out ObjectAdapter adapter);
                return adapter;
            }
        }

        internal static void send__(string endpoint, byte[] request, System.Action<byte[]> reply)
        {
            ObjectAdapter adapter = find__(endpoint);
            if(adapter == null)
            {
                throw new ConnectionRefusedException(endpoint);
            }
            new IceInternal.Incoming(adapter, request, reply).invoke__();
        }
    }
}
