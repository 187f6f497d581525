// Stand-in for the Ice runtime's exceptions: the two roots and the local failures this runtime raises.
namespace Ice
{
    public class LocalException : System.Exception
    {
        public LocalException()
        {
        }

        public LocalException(string message) : base(message)
        {
        }
    }

    public abstract class UserException : System.Exception
    {
        public string ice_name()
        {
            return GetType().FullName.Replace(".", "::");
        }

        public virtual void write__(IceInternal.BasicStream os__)
        {
        }

        public virtual void read__(IceInternal.BasicStream is__)
        {
        }
    }

    public class RequestFailedException : LocalException
    {
        public Identity id;
        public string facet;
        public string operation;

        public override string Message
        {
            get { return GetType().Name + ": " + id.name + (facet == "" ? "" : " -f " + facet) + " " + operation; }
        }
    }

    public class ObjectNotExistException : RequestFailedException
    {
    }

    public class FacetNotExistException : RequestFailedException
    {
    }

    public class OperationNotExistException : RequestFailedException
    {
    }

    public class UnknownException : LocalException
    {
        public UnknownException(string unknown) : base(unknown)
        {
        }
    }

    public class UnknownUserException : UnknownException
    {
        public UnknownUserException(UserException ex) : base(ex.ice_name())
        {
        }
    }

    public class MarshalException : LocalException
    {
        public MarshalException(string reason) : base(reason)
        {
        }
    }

    /// <summary>
    /// In this stub it derives directly from LocalException, while in Ice
    /// ConnectionRefusedException derives from ConnectFailedException.
    /// </summary>
    public class ConnectionRefusedException : LocalException
    {
        public ConnectionRefusedException(string endpoint) : base("no object adapter at " + endpoint)
        {
        }
    }
}
