/*
 * Carries the client and server sides of a remote file-serving interface that returns file
 * listings per partition, checksums and compressed file chunks. On the client, a call goes through
 * a delegate: FileServerDelM_ writes the arguments into an outgoing request and reads the reply,
 * while FileServerDelD_ calls a servant in the same process directly. On the server, dispatch__
 * finds the operation name in the sorted all__ array and hands the request to a static helper that
 * reads the arguments, calls the servant and writes the result. getFileCompressed is answered
 * through a callback object on both paths. FileInfo and the two exceptions write and read their
 * fields in a fixed order that both sides must share.
 */
namespace IcePatch2
{
    /// <summary>
    /// Client proxy for the file server. Each operation has a synchronous overload, and
    /// getFileInfoSeq and getFileCompressed also have asynchronous forms that report their results
    /// through a callback object.
    /// </summary>
    public interface FileServerPrx : Ice.ObjectPrx
    {
        /// <summary>
        /// Returns the entries for one partition. Of the user exceptions a reply can carry, only
        /// PartitionOutOfRangeException reaches the caller unchanged.
        /// </summary>
        FileInfo[] getFileInfoSeq(int partition);

        FileInfo[] getFileInfoSeq(int partition, Ice.Context context__);

        /// <summary>
        /// Returns once the request is started. The decoded result arrives at cb__.ice_response,
        /// and failures go to the callback's exception paths instead of being thrown here.
        /// </summary>
        void getFileInfoSeq_async(AMI_FileServer_getFileInfoSeq cb__, int partition);

        void getFileInfoSeq_async(AMI_FileServer_getFileInfoSeq cb__, int partition, Ice.Context ctx__);
        /// <summary>
        /// Returns one byte sequence per element. No user exception is declared, so any user
        /// exception in the reply is wrapped in UnknownUserException.
        /// </summary>
        byte[][] getChecksumSeq();

        byte[][] getChecksumSeq(Ice.Context context__);
        byte[] getChecksum();

        byte[] getChecksum(Ice.Context context__);

        /// <summary>
        /// path, pos and num are sent in that order and are interpreted only by the servant.
        /// FileAccessException is the one user exception passed through.
        /// </summary>
        byte[] getFileCompressed(string path, int pos, int num);

        byte[] getFileCompressed(string path, int pos, int num, Ice.Context context__);

        void getFileCompressed_async(AMI_FileServer_getFileCompressed cb__, string path, int pos, int num);

        void getFileCompressed_async(AMI_FileServer_getFileCompressed cb__, string path, int pos, int num, Ice.Context ctx__);
    }
}
namespace IcePatch2
{
    /// <summary>
    /// Asynchronous callback for getFileInfoSeq. ice_response receives the decoded sequence, and
    /// failures arrive through ice_exception or finished__.
    /// </summary>
    public abstract class AMI_FileServer_getFileInfoSeq : IceInternal.OutgoingAsync
    {
        /// <summary>
        /// Called only after the whole sequence has decoded without an exception.
        /// </summary>
        public abstract void ice_response(FileInfo[] ret__);
        public void invoke__(Ice.ObjectPrx prx__, AMI_FileServer_getFileInfoSeq cb__, int partition, Ice.Context ctx__)
        {
            try
            {
                // The call is marked Nonmutating. Any failure while preparing or marshaling the
                // request goes to finished__, and the request is not sent.
                prepare__(prx__, "getFileInfoSeq", Ice.OperationMode.Nonmutating, ctx__);
                os__.writeInt(partition);
                // The encapsulation is closed before send__, so the partition is the only argument
                // in the request.
                os__.endWriteEncaps();
            }
            catch(Ice.LocalException ex__)
            {
                // The return skips send__, so a request that failed during preparation is never
                // sent.
                finished__(ex__);
                return;
            }
            // send__ sits outside the try, so only preparation and marshaling failures take the
            // finished__ path above.
            send__();
        }

        /// <summary>
        /// A false ok__ means the reply holds an exception instead of a result. Each path ends in
        /// exactly one of finished__, ice_exception or ice_response.
        /// </summary>
        protected override void response__(bool ok__)
        {
            // Declared outside the try so that ice_response can use it after the decoding
            // succeeds.
            FileInfo[] ret__;
            try
            {
                // PartitionOutOfRangeException is the only user exception this operation declares.
                // Any other user exception is wrapped in UnknownUserException.
                if(!ok__)
                {
                    try
                    {
                        // Raises the user exception stored in the reply, so the catch clauses
                        // below can sort it by type.
                        is__.throwException();
                    }
                    catch(PartitionOutOfRangeException)
                    {
                        // The rethrow keeps the declared type, so the outer UserException handler
                        // passes it to ice_exception unchanged.
                        throw;
                    }
                    catch(Ice.UserException ex__)
                    {
                        // UnknownUserException is a local exception in Ice. The outer
                        // LocalException handler therefore catches it and sends it to finished__,
                        // not to ice_exception.
                        throw new Ice.UnknownUserException(ex__);
                    }
                }
                // The element count comes first in the reply. For example, a count of 3 makes the
                // loop below read three FileInfo records.
                int ret__seq__ = is__.readSize();
                // The value 7 is passed to startSeq together with the element count read just
                // before.
                is__.startSeq(ret__seq__, 7);
                // A count of zero produces an empty array, never null.
                ret__ = new FileInfo[ret__seq__];
                for(int i__ = 0; i__ < ret__seq__; i__++)
                {
                    ret__[i__] = new FileInfo();
                    // The fields are read in the order FileInfo.write__ writes them: path,
                    // checksum, size, executable.
                    ret__[i__].read__(is__);
                    is__.checkSeq();
                    is__.endElement();
                }
                // endSeq receives the same count that startSeq was given.
                is__.endSeq(ret__seq__);
            }
            catch(Ice.LocalException ex__)
            {
                finished__(ex__);
                return;
            }
            catch(Ice.UserException ex__)
            {
                // Only PartitionOutOfRangeException can reach this point. Every other user
                // exception was turned into a local exception above.
                ice_exception(ex__);
                return;
            }
            ice_response(ret__);
        }
    }
}
namespace IcePatch2
{
    /// <summary>
    /// Asynchronous callback for getFileCompressed. The reply is the raw byte sequence for the
    /// requested chunk.
    /// </summary>
    public abstract class AMI_FileServer_getFileCompressed : IceInternal.OutgoingAsync
    {
        /// <summary>
        /// Receives the raw bytes of the requested chunk. A zero-length reply yields an empty
        /// array.
        /// </summary>
        public abstract void ice_response(byte[] ret__);
        public void invoke__(Ice.ObjectPrx prx__, AMI_FileServer_getFileCompressed cb__, string path, int pos, int num, Ice.Context ctx__)
        {
            try
            {
                prepare__(prx__, "getFileCompressed", Ice.OperationMode.Nonmutating, ctx__);
                // The argument order (path, pos, num) must match the order getFileCompressed___
                // reads them on the server.
                os__.writeString(path);
                os__.writeInt(pos);
                os__.writeInt(num);
                os__.endWriteEncaps();
            }
            catch(Ice.LocalException ex__)
            {
                finished__(ex__);
                return;
            }
            send__();
        }

        /// <summary>
        /// Follows the same three-way split as the getFileInfoSeq callback, but with
        /// FileAccessException as the declared exception.
        /// </summary>
        protected override void response__(bool ok__)
        {
            byte[] ret__;
            try
            {
                // FileAccessException is the only user exception passed through unchanged. Any
                // other user exception is wrapped in UnknownUserException.
                if(!ok__)
                {
                    try
                    {
                        is__.throwException();
                    }
                    catch(FileAccessException)
                    {
                        throw;
                    }
                    catch(Ice.UserException ex__)
                    {
                        throw new Ice.UnknownUserException(ex__);
                    }
                }
                // The whole reply payload is the chunk as one byte sequence, with no count or
                // wrapper around it.
                ret__ = is__.readByteSeq();
            }
            catch(Ice.LocalException ex__)
            {
                finished__(ex__);
                return;
            }
            catch(Ice.UserException ex__)
            {
                // Only FileAccessException reaches this point, so its reason field is available to
                // the handler.
                ice_exception(ex__);
                return;
            }
            ice_response(ret__);
        }
    }
}
namespace IcePatch2
{
    /// <summary>
    /// Each method takes the context explicitly. FileServerDelM_ implements it by marshaling a
    /// remote request, and FileServerDelD_ implements it by calling a local servant.
    /// </summary>
    public interface FileServerDel_ : Ice.ObjectDel_
    {
        FileInfo[] getFileInfoSeq(int partition, Ice.Context context__);
        byte[][] getChecksumSeq(Ice.Context context__);
        byte[] getChecksum(Ice.Context context__);
        byte[] getFileCompressed(string path, int pos, int num, Ice.Context context__);
    }
}
namespace IcePatch2
{
    /// <summary>
    /// Server-side skeleton for FileServer. getFileCompressed is dispatched asynchronously, so the
    /// servant must finish it through the callback it receives.
    /// </summary>
    public abstract class FileServerDisp_ : Ice.ObjectImpl, FileServer
    {
        #region Slice operations

        //
        // Operation signatures.
        //
        // FileInfo[] getFileInfoSeq(int partition);
        //
        public abstract FileInfo[] getFileInfoSeq(int partition, Ice.Current current__);
        /// <summary>
        /// This overload passes the shared default Current, so the servant sees no request data.
        /// The same holds for the overloads below.
        /// </summary>
        public FileInfo[] getFileInfoSeq(int partition)
        {
            return getFileInfoSeq(partition, Ice.ObjectImpl.defaultCurrent);
        }

        //
        // byte[][] getChecksumSeq();
        //
        public abstract byte[][] getChecksumSeq(Ice.Current current__);
        public byte[][] getChecksumSeq()
        {
            return getChecksumSeq(Ice.ObjectImpl.defaultCurrent);
        }

        //
        // byte[] getChecksum();
        //
        public abstract byte[] getChecksum(Ice.Current current__);
        public byte[] getChecksum()
        {
            return getChecksum(Ice.ObjectImpl.defaultCurrent);
        }

        //
        // void getFileCompressed_async(AMD_FileServer_getFileCompressed cb__, string path, int pos, int num);
        //
        public abstract void getFileCompressed_async(AMD_FileServer_getFileCompressed cb__, string path, int pos, int num, Ice.Current current__);
        /// <summary>
        /// Even through this overload, the servant must still complete cb__, because the reply is
        /// sent only from there.
        /// </summary>
        public void getFileCompressed_async(AMD_FileServer_getFileCompressed cb__, string path, int pos, int num)
        {
            getFileCompressed_async(cb__, path, pos, num, Ice.ObjectImpl.defaultCurrent);
        }

        #endregion

        #region Slice type-related members

        //
        // Slice type ID's.
        //
        public static new readonly string[] ids__ =
        {
            "::Ice::Object",
            "::IcePatch2::FileServer"
        };

        /// <summary>
        /// Uses the same split as the Admin skeleton: a linear scan on Mono and a binary search
        /// elsewhere. The binary search requires ids__ to stay sorted under the invariant comparer.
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
                // BinarySearch returns a negative index for an id that is absent. For example,
                // "::IcePatch2::Admin" is not in ids__ and yields false.
                return System.Array.BinarySearch(ids__, s, System.Collections.Comparer.DefaultInvariant) >= 0;
            }
        }

        /// <summary>
        /// The Current is not consulted, so the answer depends only on s.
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
        /// Returns the shared static array itself. A caller that changed its contents would change
        /// what ice_isA and ice_id report.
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
        /// Index 1 holds this type's own id, and index 0 holds the Ice::Object base.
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

        /// <summary>
        /// The case numbers in dispatch__ are indexes into this sorted array. For example,
        /// "getFileInfoSeq" is index 3 and "ice_ping" is index 7.
        /// </summary>
        private static new readonly string[] all__ =
        {
            "getChecksum",
            "getChecksumSeq",
            "getFileCompressed",
            "getFileInfoSeq",
            "ice_id",
            "ice_ids",
            "ice_isA",
            "ice_ping"
        };

        public static IceInternal.DispatchStatus getFileInfoSeq___(FileServer obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            // The request's mode is checked against Idempotent before the partition argument is
            // read.
            checkMode__(Ice.OperationMode.Idempotent, current__.mode);
            // Both streams come from the same Incoming. Arguments are read from istr, and the
            // result or declared exception is written to ostr.
            IceInternal.BasicStream is__ = inS__.istr();
            IceInternal.BasicStream os__ = inS__.ostr();
            // The partition is read before the try, so a decoding failure here is not caught by
            // the PartitionOutOfRangeException handler below.
            int partition = is__.readInt();
            try
            {
                FileInfo[] ret__ = obj__.getFileInfoSeq(partition, current__);
                // A null result from the servant is sent as an empty sequence, so clients always
                // receive a valid array.
                if(ret__ == null)
                {
                    os__.writeSize(0);
                }
                else
                {
                    // For example, two entries produce writeSize(2), followed by path, checksum,
                    // size and executable for the first entry and then for the second.
                    os__.writeSize(ret__.Length);
                    for(int i__ = 0; i__ < ret__.Length; i__++)
                    {
                        ret__[i__].write__(os__);
                    }
                }
                return IceInternal.DispatchStatus.DispatchOK;
            }
            catch(PartitionOutOfRangeException ex)
            {
                // The declared exception is written into the reply as a user exception, and the
                // UserException status is returned instead of OK.
                os__.writeUserException(ex);
                return IceInternal.DispatchStatus.DispatchUserException;
            }
        }

        /// <summary>
        /// The operation has no arguments, so only the output stream is fetched.
        /// </summary>
        public static IceInternal.DispatchStatus getChecksumSeq___(FileServer obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            // As in getFileInfoSeq___, the mode that the request carries is checked against
            // Idempotent before the servant runs.
            checkMode__(Ice.OperationMode.Idempotent, current__.mode);
            IceInternal.BasicStream os__ = inS__.ostr();
            byte[][] ret__ = obj__.getChecksumSeq(current__);
            // Here too, null is marshaled as an empty sequence of checksums.
            if(ret__ == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(ret__.Length);
                for(int i__ = 0; i__ < ret__.Length; i__++)
                {
                    // Each checksum is written as its own byte sequence. The client reads each one
                    // back with ByteSeqHelper.read.
                    Ice.ByteSeqHelper.write(os__, ret__[i__]);
                }
            }
            return IceInternal.DispatchStatus.DispatchOK;
        }

        public static IceInternal.DispatchStatus getChecksum___(FileServer obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Idempotent, current__.mode);
            IceInternal.BasicStream os__ = inS__.ostr();
            byte[] ret__ = obj__.getChecksum(current__);
            // Unlike the sequence operations, this one passes the servant's result straight to
            // writeByteSeq, with no null check of its own.
            os__.writeByteSeq(ret__);
            return IceInternal.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// The arguments are read in the order the client writes them: path, pos, then num.
        /// </summary>
        public static IceInternal.DispatchStatus getFileCompressed___(FileServer obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Idempotent, current__.mode);
            IceInternal.BasicStream is__ = inS__.istr();
            string path;
            int pos;
            int num;
            path = is__.readString();
            pos = is__.readInt();
            num = is__.readInt();
            // The callback takes over the Incoming, and the reply is sent later through it, not on
            // return from this method.
            AMD_FileServer_getFileCompressed cb__ = new _AMD_FileServer_getFileCompressed(inS__);
            try
            {
                // The servant may reply inside this call or later. Either way, the reply goes out
                // only through cb__.
                obj__.getFileCompressed_async(cb__, path, pos, num, current__);
            }
            catch(System.Exception ex)
            {
                // An exception thrown synchronously by the servant goes through the same callback.
                // A FileAccessException therefore becomes a user-exception reply, and any other
                // exception goes to exception__.
                cb__.ice_exception(ex);
            }
            // The Async status tells the caller that the reply has not been written yet.
            return IceInternal.DispatchStatus.DispatchAsync;
        }

        /// <summary>
        /// Finds the operation's index in all__ and switches on it. For example, "getChecksumSeq"
        /// is found at 1 and reaches case 1, while "shutdown" is absent here and gives
        /// DispatchOperationNotExist.
        /// </summary>
        public override IceInternal.DispatchStatus dispatch__(IceInternal.Incoming inS__, Ice.Current current__)
        {
            int pos;
            // On Mono, a linear scan gives -1 when the name is missing, which matches the negative
            // result of the binary search.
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

            // Each case number must equal the index of its name in all__. Adding an operation
            // shifts the indexes of the names that sort after it.
            switch(pos)
            {
                case 0:
                {
                    return getChecksum___(this, inS__, current__);
                }
                case 1:
                {
                    return getChecksumSeq___(this, inS__, current__);
                }
                case 2:
                {
                    return getFileCompressed___(this, inS__, current__);
                }
                case 3:
                {
                    return getFileInfoSeq___(this, inS__, current__);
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
            }

            // Reached only if all__ and the switch cases fall out of step.
            System.Diagnostics.Debug.Assert(false);
            return IceInternal.DispatchStatus.DispatchOperationNotExist;
        }

        #endregion
    }
}
namespace IcePatch2
{
    /// <summary>
    /// Server-side signatures. FileServerDelD_ casts a local servant to this interface to call it
    /// directly.
    /// </summary>
    public interface FileServerOperations_
    {
        FileInfo[] getFileInfoSeq(int partition, Ice.Current current__);
        byte[][] getChecksumSeq(Ice.Current current__);
        byte[] getChecksum(Ice.Current current__);
        void getFileCompressed_async(AMD_FileServer_getFileCompressed cb__, string path, int pos, int num, Ice.Current current__);
    }
}
namespace IcePatch2
{
    /// <summary>
    /// The forms without a Current. FileServerDisp_ implements them by forwarding the default
    /// Current.
    /// </summary>
    public interface FileServerOperationsNC_
    {
        FileInfo[] getFileInfoSeq(int partition);
        byte[][] getChecksumSeq();
        byte[] getChecksum();
        void getFileCompressed_async(AMD_FileServer_getFileCompressed cb__, string path, int pos, int num);
    }
}
namespace IcePatch2
{
    /// <summary>
    /// The servant completes a getFileCompressed through this interface. The remote implementation
    /// writes the reply, and the collocated one completes a task that the waiting caller is blocked
    /// on.
    /// </summary>
    public interface AMD_FileServer_getFileCompressed
    {
        void ice_response(byte[] ret__);
        void ice_exception(System.Exception ex);
    }
}
namespace IcePatch2
{
    /// <summary>
    /// Completes an asynchronous getFileCompressed on the server by writing either the byte
    /// sequence or an exception into the pending reply.
    /// </summary>
    internal class _AMD_FileServer_getFileCompressed : IceInternal.IncomingAsync, AMD_FileServer_getFileCompressed
    {
        /// <summary>
        /// The Incoming is handed to the base class, which owns the pending reply from this point
        /// on.
        /// </summary>
        public _AMD_FileServer_getFileCompressed(IceInternal.Incoming inc) : base(inc)
        {
        }

        /// <summary>
        /// If writing the bytes fails, the local exception is routed to ice_exception.
        /// response__(true) is therefore reached only after the sequence has been written.
        /// </summary>
        public void ice_response(byte[] ret__)
        {
            try
            {
                IceInternal.BasicStream os__ = this.os__();
                os__.writeByteSeq(ret__);
            }
            catch(Ice.LocalException ex)
            {
                ice_exception(ex);
                return;
            }
            response__(true);
        }
        
        /// <summary>
        /// The exception is rethrown so it can be sorted by type. FileAccessException goes out as a
        /// declared user exception, and anything else goes to exception__.
        /// </summary>
        public void ice_exception(System.Exception ex)
        {
            try
            {
                // A null ex makes this statement throw a NullReferenceException, which the general
                // catch below sends to exception__.
                throw ex;
            }
            catch(FileAccessException ex__)
            {
                // The exception is written into the reply stream, and response__(false) then marks
                // that reply as carrying a user exception.
                os__().writeUserException(ex__);
                response__(false);
            }
            catch(System.Exception ex__)
            {
                // Every exception other than the declared one is handed to the base class instead
                // of being written as a user exception.
                exception__(ex__);
            }
        }
    }
}
namespace IcePatch2
{
    /// <summary>
    /// Combines both operation sets, so one servant type answers calls with and without a Current.
    /// </summary>
    public interface FileServer : Ice.Object, FileServerOperations_, FileServerOperationsNC_
    {
    }
}
namespace IcePatch2
{
    /// <summary>
    /// One served file: its path relative to the served directory, the checksum of its content,
    /// the size that getFileCompressed serves for it, and whether it is executable.
    /// </summary>
    public class FileInfo
    {
        public string path;
        public byte[] checksum;
        public int size;
        public bool executable;

        /// <summary>
        /// The field order here is the wire format. read__ must read the same four fields in the
        /// same order.
        /// </summary>
        public void write__(IceInternal.BasicStream os__)
        {
            os__.writeString(path);
            Ice.ByteSeqHelper.write(os__, checksum);
            os__.writeInt(size);
            os__.writeBool(executable);
        }

        /// <summary>
        /// Overwrites all four fields from the stream. The response decoding loops call it on a
        /// freshly created FileInfo.
        /// </summary>
        public void read__(IceInternal.BasicStream is__)
        {
            path = is__.readString();
            checksum = Ice.ByteSeqHelper.read(is__);
            size = is__.readInt();
            executable = is__.readBool();
        }
    }
}
namespace IcePatch2
{
    /// <summary>
    /// Carries no data. Only the getFileInfoSeq paths pass it through unchanged.
    /// </summary>
    public class PartitionOutOfRangeException : Ice.UserException
    {
    }
}
namespace IcePatch2
{
    public class FileAccessException : Ice.UserException
    {
        /// <summary>
        /// The only field that is marshaled. Its text is carried to the client as it is.
        /// </summary>
        public string reason;

        /// <summary>
        /// Writes only reason. read__ mirrors it, so both sides agree on the field list.
        /// </summary>
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeString(reason);
        }

        public override void read__(IceInternal.BasicStream is__)
        {
            reason = is__.readString();
        }
    }
}
namespace IcePatch2
{
    /// <summary>
    /// Synchronous remote calls. Each method writes its arguments to og__.ostr() before invoke, and
    /// a false result from invoke means the reply holds an exception.
    /// </summary>
    public sealed class FileServerDelM_ : Ice.ObjectDelM_, FileServerDel_
    {
        public FileInfo[] getFileInfoSeq(int partition, Ice.Context context__)
        {
            // The request is sent as Nonmutating, while the server helpers check the request's
            // mode against Idempotent.
            IceInternal.Outgoing og__ = new IceInternal.Outgoing(this, "getFileInfoSeq", Ice.OperationMode.Nonmutating, context__);
            IceInternal.BasicStream os__ = og__.ostr();
            os__.writeInt(partition);
            if(!og__.invoke())
            {
                try
                {
                    // Raises the reply's user exception so that the clauses below can either pass
                    // it through or wrap it.
                    og__.istr().throwException();
                }
                catch(PartitionOutOfRangeException)
                {
                    throw;
                }
                catch(Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__);
                }
            }
            // The reply is read only after invoke has succeeded.
            IceInternal.BasicStream is__ = og__.istr();
            int ret__seq__ = is__.readSize();
            is__.startSeq(ret__seq__, 7);
            // A count of zero gives an empty array. The result is never null even when the servant
            // returned null, because the server sends null as size 0.
            FileInfo[] ret__ = new FileInfo[ret__seq__];
            for(int i__ = 0; i__ < ret__seq__; i__++)
            {
                ret__[i__] = new FileInfo();
                ret__[i__].read__(is__);
                is__.checkSeq();
                is__.endElement();
            }
            is__.endSeq(ret__seq__);
            return ret__;
        }

        /// <summary>
        /// No arguments are written, so the request carries only the operation name, the mode and
        /// the context.
        /// </summary>
        public byte[][] getChecksumSeq(Ice.Context context__)
        {
            IceInternal.Outgoing og__ = new IceInternal.Outgoing(this, "getChecksumSeq", Ice.OperationMode.Nonmutating, context__);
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
            int ret__seq__ = is__.readSize();
            is__.startSeq(ret__seq__, 1);
            // This is a jagged array whose inner arrays are filled one by one by
            // ByteSeqHelper.read.
            byte[][] ret__ = new byte[ret__seq__][];
            for(int i__ = 0; i__ < ret__seq__; i__++)
            {
                ret__[i__] = Ice.ByteSeqHelper.read(is__);
                is__.endElement();
            }
            is__.endSeq(ret__seq__);
            return ret__;
        }

        public byte[] getChecksum(Ice.Context context__)
        {
            IceInternal.Outgoing og__ = new IceInternal.Outgoing(this, "getChecksum", Ice.OperationMode.Nonmutating, context__);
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
            // The single byte sequence in the reply is the result.
            return og__.istr().readByteSeq();
        }

        public byte[] getFileCompressed(string path, int pos, int num, Ice.Context context__)
        {
            IceInternal.Outgoing og__ = new IceInternal.Outgoing(this, "getFileCompressed", Ice.OperationMode.Nonmutating, context__);
            IceInternal.BasicStream os__ = og__.ostr();
            // The argument order must match the order in which getFileCompressed___ reads them.
            os__.writeString(path);
            os__.writeInt(pos);
            os__.writeInt(num);
            if(!og__.invoke())
            {
                try
                {
                    og__.istr().throwException();
                }
                catch(FileAccessException)
                {
                    // The rethrow keeps FileAccessException, and its reason, for the caller.
                    throw;
                }
                catch(Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__);
                }
            }
            return og__.istr().readByteSeq();
        }
    }
}
namespace IcePatch2
{
    /// <summary>
    /// Each method follows the AdminDelD_ pattern: it fills a Current once, checks that the servant
    /// implements FileServer, and runs the loop body exactly once.
    /// </summary>
    public sealed class FileServerDelD_ : Ice.ObjectDelD_, FileServerDel_
    {
        public FileInfo[] getFileInfoSeq(int partition, Ice.Context context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "getFileInfoSeq", Ice.OperationMode.Nonmutating, context__);
            while(true)
            {
                IceInternal.Direct direct__ = new IceInternal.Direct(current__);
                Ice.Object servant__ = direct__.servant();
                if(!(servant__ is FileServer))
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
                    // The servant's array is returned as it is. Unlike the remote path, a null
                    // result from the servant reaches the caller as null.
                    return ((FileServerOperations_)servant__).getFileInfoSeq(partition, current__);
                }
                catch(Ice.LocalException ex__)
                {
                    // The false flag goes into the wrapper with the local exception, as in the
                    // other collocated calls.
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
                finally
                {
                    direct__.destroy();
                }
            }
        }

        public byte[][] getChecksumSeq(Ice.Context context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "getChecksumSeq", Ice.OperationMode.Nonmutating, context__);
            while(true)
            {
                IceInternal.Direct direct__ = new IceInternal.Direct(current__);
                Ice.Object servant__ = direct__.servant();
                if(!(servant__ is FileServer))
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
                    return ((FileServerOperations_)servant__).getChecksumSeq(current__);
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

        public byte[] getChecksum(Ice.Context context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "getChecksum", Ice.OperationMode.Nonmutating, context__);
            while(true)
            {
                IceInternal.Direct direct__ = new IceInternal.Direct(current__);
                Ice.Object servant__ = direct__.servant();
                if(!(servant__ is FileServer))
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
                    return ((FileServerOperations_)servant__).getChecksum(current__);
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

        public byte[] getFileCompressed(string path, int pos, int num, Ice.Context context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "getFileCompressed", Ice.OperationMode.Nonmutating, context__);
            while(true)
            {
                IceInternal.Direct direct__ = new IceInternal.Direct(current__);
                Ice.Object servant__ = direct__.servant();
                if(!(servant__ is FileServer))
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
                    // The servant receives a callback backed by a task, not the network reply
                    // object, so the collocated call can wait for the result.
                    _AMD_FileServer_getFileCompressedD cb__ = new _AMD_FileServer_getFileCompressedD();
                    ((FileServerOperations_)servant__).getFileCompressed_async(cb__, path, pos, num, current__);
                    // Blocks until the servant calls ice_response or ice_exception, which it may
                    // do on another thread. An exception given to ice_exception is rethrown here.
                    // A local exception is then wrapped below, and a FileAccessException
                    // propagates unchanged.
                    return cb__.result();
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
namespace IcePatch2
{
    /// <summary>
    /// A collocated callback that turns the servant's asynchronous completion into a blocking
    /// result.
    /// </summary>
    internal class _AMD_FileServer_getFileCompressedD : AMD_FileServer_getFileCompressed
    {
        /// <summary>
        /// Only the first completion counts. Later calls to ice_response or ice_exception leave the
        /// stored outcome unchanged.
        /// </summary>
        private readonly System.Threading.Tasks.TaskCompletionSource<byte[]> result__ = new System.Threading.Tasks.TaskCompletionSource<byte[]>();

        public void ice_response(byte[] ret__)
        {
            // TrySetResult does not throw if the task is already complete, so a second response is
            // ignored.
            result__.TrySetResult(ret__);
        }

        public void ice_exception(System.Exception ex)
        {
            result__.TrySetException(ex);
        }

        public byte[] result()
        {
            // GetAwaiter().GetResult() waits on the calling thread and rethrows the original
            // exception instead of an AggregateException.
            return result__.Task.GetAwaiter().GetResult();
        }
    }
}
