// Stand-in for the Ice runtime's request path: requests and replies cross as bytes, in this process, to the adapter named by the proxy's endpoint.
namespace IceInternal
{
    public enum DispatchStatus
    {
        DispatchOK,
        DispatchUserException,
        DispatchOperationNotExist,
        DispatchAsync
    }

    public sealed class AssemblyUtil
    {
        public enum Runtime
        {
            DotNET,
            Mono
        }

        public static readonly Runtime runtime_ = System.Type.GetType("Mono.Runtime") != null ? Runtime.Mono : Runtime.DotNET;
    }

    public class LocalExceptionWrapper : System.Exception
    {
        private readonly Ice.LocalException ex_;

        /// <summary>
        /// The retry flag is ignored and get() is the only accessor, whereas Ice's wrapper keeps
        /// the flag for its retry() check.
        /// </summary>
        public LocalExceptionWrapper(Ice.LocalException ex, bool retry) : base(ex.Message, ex)
        {
            ex_ = ex;
        }

        public Ice.LocalException get()
        {
            return ex_;
        }
    }

    public sealed class Direct
    {
        private Ice.Object servant_;

        public Direct(Ice.Current current)
        {
            servant_ = current.adapter.servant__(current);
        }

        public Ice.Object servant()
        {
            return servant_;
        }

        public void destroy()
        {
            servant_ = null;
        }
    }

    internal enum ReplyStatus : byte
    {
        OK,
        UserException,
        ObjectNotExist,
        FacetNotExist,
        OperationNotExist,
        Unknown
    }

    public class Incoming
    {
        private readonly Ice.Current current_ = new Ice.Current();
        private readonly BasicStream is_;
        private BasicStream os_;
        private System.Action<byte[]> reply_;

        internal Incoming(Ice.ObjectAdapter adapter, byte[] request, System.Action<byte[]> reply)
        {
            is_ = new BasicStream(adapter.getCommunicator(), request);
            reply_ = reply;
            current_.adapter = adapter;
            current_.id = new Ice.Identity(is_.readString());
            current_.facet = is_.readString();
            current_.operation = is_.readString();
            current_.mode = (Ice.OperationMode)is_.readByte();
            current_.ctx = new Ice.Context();
            is_.readStringDict(current_.ctx);
            is_.startReadEncaps();
            os_ = replyStream(ReplyStatus.OK);
        }

        public BasicStream istr()
        {
            return is_;
        }

        public BasicStream ostr()
        {
            return os_;
        }

        private BasicStream replyStream(ReplyStatus status)
        {
            BasicStream os = new BasicStream(current_.adapter.getCommunicator());
            os.writeByte((byte)status);
            return os;
        }

        internal void invoke__()
        {
            try
            {
                DispatchStatus status = current_.adapter.servant__(current_).dispatch__(this, current_);
                if(status == DispatchStatus.DispatchOperationNotExist)
                {
                    throw new Ice.OperationNotExistException { id = current_.id, facet = current_.facet, operation = current_.operation };
                }
                if(status != DispatchStatus.DispatchAsync)
                {
                    response__(status == DispatchStatus.DispatchOK);
                }
            }
            catch(System.Exception ex)
            {
                exception__(ex);
            }
        }

        internal void response__(bool ok)
        {
            os_.setByte(0, (byte)(ok ? ReplyStatus.OK : ReplyStatus.UserException));
            send();
        }

        internal void exception__(System.Exception ex)
        {
            if(ex is Ice.UserException ue)
            {
                os_ = replyStream(ReplyStatus.UserException);
                os_.writeUserException(ue);
            }
            else if(ex is Ice.RequestFailedException rf)
            {
                os_ = replyStream(rf is Ice.ObjectNotExistException ? ReplyStatus.ObjectNotExist :
                                  rf is Ice.FacetNotExistException ? ReplyStatus.FacetNotExist : ReplyStatus.OperationNotExist);
                os_.writeString(rf.id.name);
                os_.writeString(rf.facet);
                os_.writeString(rf.operation);
            }
            else
            {
                // Every exception that is neither a user exception nor a request failure becomes
                // one Unknown status carrying a message. Ice keeps separate unknown-local,
                // unknown-user and unknown reply statuses.
                os_ = replyStream(ReplyStatus.Unknown);
                os_.writeString(ex.GetType().FullName + ": " + ex.Message);
            }
            send();
        }

        private void send()
        {
            System.Threading.Interlocked.Exchange(ref reply_, null)?.Invoke(os_.finished());
        }

        internal static BasicStream request__(Ice.ObjectPrxHelperBase proxy, string operation, Ice.OperationMode mode, Ice.Context context)
        {
            BasicStream os = new BasicStream(proxy.communicator_);
            os.writeString(proxy.identity_.name);
            os.writeString(proxy.facet_);
            os.writeString(operation);
            os.writeByte((byte)mode);
            os.writeStringDict(context);
            os.startWriteEncaps();
            return os;
        }

        internal static bool isOk__(BasicStream reply)
        {
            ReplyStatus status = (ReplyStatus)reply.readByte();
            switch(status)
            {
                case ReplyStatus.OK:
                    return true;
                case ReplyStatus.UserException:
                    return false;
                case ReplyStatus.Unknown:
                    throw new Ice.UnknownException(reply.readString());
            }
            Ice.RequestFailedException ex = status == ReplyStatus.ObjectNotExist ? new Ice.ObjectNotExistException() :
                status == ReplyStatus.FacetNotExist ? new Ice.FacetNotExistException() : new Ice.OperationNotExistException();
            ex.id = new Ice.Identity(reply.readString());
            ex.facet = reply.readString();
            ex.operation = reply.readString();
            throw ex;
        }
    }

    public class IncomingAsync
    {
        private readonly Incoming in_;

        public IncomingAsync(Incoming inc)
        {
            in_ = inc;
        }

        protected BasicStream os__()
        {
            return in_.ostr();
        }

        protected void response__(bool ok)
        {
            in_.response__(ok);
        }

        protected void exception__(System.Exception ex)
        {
            in_.exception__(ex);
        }
    }

    public sealed class Outgoing
    {
        private readonly Ice.ObjectPrxHelperBase proxy_;
        private readonly BasicStream os_;
        private BasicStream is_;

        public Outgoing(Ice.ObjectDelM_ delegate__, string operation, Ice.OperationMode mode, Ice.Context context)
        {
            proxy_ = delegate__.proxy__;
            os_ = Incoming.request__(proxy_, operation, mode, context);
        }

        public BasicStream ostr()
        {
            return os_;
        }

        public BasicStream istr()
        {
            return is_;
        }

        /// <summary>
        /// The request is dispatched on the calling thread with no timeout or retry, and
        /// Task.Result blocks until the servant replies.
        /// </summary>
        public bool invoke()
        {
            os_.endWriteEncaps();
            System.Threading.Tasks.TaskCompletionSource<byte[]> reply = new();
            Ice.ObjectAdapter.send__(proxy_.endpoint_, os_.finished(), reply.SetResult);
            is_ = new BasicStream(proxy_.communicator_, reply.Task.Result);
            return Incoming.isOk__(is_);
        }
    }

    public abstract class OutgoingAsync
    {
        protected BasicStream os__;
        protected BasicStream is__;
        private Ice.ObjectPrxHelperBase proxy_;

        public abstract void ice_exception(System.Exception ex);

        protected abstract void response__(bool ok__);

        protected void prepare__(Ice.ObjectPrx prx, string operation, Ice.OperationMode mode, Ice.Context context)
        {
            proxy_ = (Ice.ObjectPrxHelperBase)prx;
            os__ = Incoming.request__(proxy_, operation, mode, context);
        }

        /// <summary>
        /// Unless the servant answers asynchronously, the reply callback has already run when
        /// send__ returns. Ice's asynchronous calls, by contrast, return before the reply arrives.
        /// </summary>
        protected void send__()
        {
            try
            {
                Ice.ObjectAdapter.send__(proxy_.endpoint_, os__.finished(), reply__);
            }
            catch(Ice.LocalException ex)
            {
                finished__(ex);
            }
        }

        private void reply__(byte[] reply)
        {
            bool ok;
            try
            {
                is__ = new BasicStream(proxy_.communicator_, reply);
                ok = Incoming.isOk__(is__);
            }
            catch(Ice.LocalException ex)
            {
                finished__(ex);
                return;
            }
            response__(ok);
        }

        protected void finished__(Ice.LocalException ex)
        {
            ice_exception(ex);
        }
    }
}
