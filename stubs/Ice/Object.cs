// Stand-in for the Ice runtime's servant side: the object and dispatch base, request data and the dictionary types.
namespace Ice
{
    public enum OperationMode
    {
        Normal,
        Nonmutating,
        Idempotent
    }

    /// <summary>
    /// This stub's Identity carries only a name, while Ice's Identity has both a name and a
    /// category.
    /// </summary>
    public record struct Identity(string name);

    public class Current
    {
        public ObjectAdapter adapter;
        public Identity id;
        public string facet = "";
        public string operation;
        public OperationMode mode;
        public Context ctx;
    }

    public class DictionaryBase<K, V> : System.Collections.DictionaryBase
    {
        public V this[K key]
        {
            get { return (V)Dictionary[key]; }
            set { Dictionary[key] = value; }
        }
    }

    public class Context : DictionaryBase<string, string>
    {
    }

    public class SliceChecksumDict : DictionaryBase<string, string>
    {
    }

    public sealed class SliceChecksumDictHelper
    {
        public static void write(IceInternal.BasicStream os__, SliceChecksumDict v__)
        {
            os__.writeStringDict(v__);
        }

        public static SliceChecksumDict read(IceInternal.BasicStream is__)
        {
            SliceChecksumDict r__ = new SliceChecksumDict();
            is__.readStringDict(r__);
            return r__;
        }
    }

    public sealed class ByteSeqHelper
    {
        public static void write(IceInternal.BasicStream os__, byte[] v__)
        {
            os__.writeByteSeq(v__);
        }

        public static byte[] read(IceInternal.BasicStream is__)
        {
            return is__.readByteSeq();
        }
    }

    public interface Object
    {
        bool ice_isA(string s, Current current__);
        string[] ice_ids(Current current__);
        string ice_id(Current current__);
        IceInternal.DispatchStatus dispatch__(IceInternal.Incoming inS__, Current current__);
    }

    public abstract class ObjectImpl : Object
    {
        public static readonly Current defaultCurrent = new Current();

        public abstract bool ice_isA(string s);
        public abstract bool ice_isA(string s, Current current__);
        public abstract string[] ice_ids();
        public abstract string[] ice_ids(Current current__);
        public abstract string ice_id();
        public abstract string ice_id(Current current__);

        public static string ice_staticId()
        {
            return "::Ice::Object";
        }

        public static void checkMode__(OperationMode expected, OperationMode received)
        {
            if(expected != received && !(expected == OperationMode.Idempotent && received == OperationMode.Nonmutating))
            {
                throw new MarshalException("operation mode " + received + " where " + expected + " is expected");
            }
        }

        public static IceInternal.DispatchStatus ice_isA___(Object obj__, IceInternal.Incoming inS__, Current current__)
        {
            string id__ = inS__.istr().readString();
            inS__.ostr().writeBool(obj__.ice_isA(id__, current__));
            return IceInternal.DispatchStatus.DispatchOK;
        }

        public static IceInternal.DispatchStatus ice_ids___(Object obj__, IceInternal.Incoming inS__, Current current__)
        {
            string[] ret__ = obj__.ice_ids(current__);
            inS__.ostr().writeSize(ret__.Length);
            foreach(string id__ in ret__)
            {
                inS__.ostr().writeString(id__);
            }
            return IceInternal.DispatchStatus.DispatchOK;
        }

        public static IceInternal.DispatchStatus ice_id___(Object obj__, IceInternal.Incoming inS__, Current current__)
        {
            inS__.ostr().writeString(obj__.ice_id(current__));
            return IceInternal.DispatchStatus.DispatchOK;
        }

        public static IceInternal.DispatchStatus ice_ping___(Object obj__, IceInternal.Incoming inS__, Current current__)
        {
            return IceInternal.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// Here every operation comes back as missing. In Ice the base dispatch also serves ice_id,
        /// ice_ids, ice_isA and ice_ping, which in this stub reach a servant only through a
        /// subclass that routes them.
        /// </summary>
        public virtual IceInternal.DispatchStatus dispatch__(IceInternal.Incoming inS__, Current current__)
        {
            return IceInternal.DispatchStatus.DispatchOperationNotExist;
        }
    }

    public interface RouterPrx : ObjectPrx
    {
    }

    public interface RouterDel_ : ObjectDel_
    {
    }

    public interface RouterOperations_
    {
    }

    public interface RouterOperationsNC_
    {
    }
}
