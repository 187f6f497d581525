/*
 * Client-side typed proxy for the IcePatch2 FileServer interface. Each synchronous operation has a
 * pair of public overloads, without and with a context, that forward to one private method. That
 * method checks that the proxy is twoway, takes a delegate from the base class, casts it to
 * FileServerDel_ and calls it, and retries through the base class's handlers until it gets a
 * result or a handler throws. The _async methods leave the whole call to the AMI callback object.
 * The static casts wrap any proxy in this helper, with or without an ice_isA check, and read__ and
 * write__ move a proxy through a BasicStream.
 */
namespace IcePatch2
{
    public sealed class FileServerPrxHelper : Ice.ObjectPrxHelperBase, FileServerPrx
    {
        public FileInfo[] getFileInfoSeq(int partition)
        {
            return getFileInfoSeq(partition, null, false);
        }

        public FileInfo[] getFileInfoSeq(int partition, Ice.Context context__)
        {
            return getFileInfoSeq(partition, context__, true);
        }

        /// <summary>
        /// A null passed through the context overload is replaced by emptyContext_. The no-context
        /// overload passes explicitContext__ false, so its null stays null, and the delegate sees
        /// null only when no context was given.
        /// </summary>
        private FileInfo[] getFileInfoSeq(int partition, Ice.Context context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = emptyContext_;
            }
            // The loop ends only when the delegate returns a result or a handler throws. Each
            // handler gets the attempt count, its return value replaces cnt__, and ++cnt__ then
            // advances it, so the handler controls how many attempts remain.
            for(int cnt__ = 0;; ++cnt__)
            {
                // This is reset on every attempt. If checkTwowayOnly__ or getDelegate__ throws,
                // the handler gets null rather than the delegate from an earlier failed attempt.
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__("getFileInfoSeq");
                    delBase__ = getDelegate__();
                    // The cast holds as long as getDelegate__ returns a delegate made by
                    // createDelegateM__ or createDelegateD__ below.
                    FileServerDel_ del__ = (FileServerDel_)delBase__;
                    return del__.getFileInfoSeq(partition, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    // Whichever handler runs, its returned count replaces cnt__. getChecksumSeq,
                    // getChecksum and getFileCompressed repeat this same context rule and retry
                    // loop.
                    cnt__ = handleExceptionWrapperRelaxed__(delBase__, ex__, cnt__);
                }
                catch(Ice.LocalException ex__)
                {
                    cnt__ = handleException__(delBase__, ex__, cnt__);
                }
            }
        }

        public byte[][] getChecksumSeq()
        {
            return getChecksumSeq(null, false);
        }

        public byte[][] getChecksumSeq(Ice.Context context__)
        {
            return getChecksumSeq(context__, true);
        }

        private byte[][] getChecksumSeq(Ice.Context context__, bool explicitContext__)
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
                    checkTwowayOnly__("getChecksumSeq");
                    delBase__ = getDelegate__();
                    FileServerDel_ del__ = (FileServerDel_)delBase__;
                    return del__.getChecksumSeq(context__);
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

        public byte[] getChecksum()
        {
            return getChecksum(null, false);
        }

        public byte[] getChecksum(Ice.Context context__)
        {
            return getChecksum(context__, true);
        }

        private byte[] getChecksum(Ice.Context context__, bool explicitContext__)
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
                    checkTwowayOnly__("getChecksum");
                    delBase__ = getDelegate__();
                    FileServerDel_ del__ = (FileServerDel_)delBase__;
                    return del__.getChecksum(context__);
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

        public byte[] getFileCompressed(string path, int pos, int num)
        {
            return getFileCompressed(path, pos, num, null, false);
        }

        public byte[] getFileCompressed(string path, int pos, int num, Ice.Context context__)
        {
            return getFileCompressed(path, pos, num, context__, true);
        }

        /// <summary>
        /// path, pos and num reach the delegate unchanged. Nothing here checks their range, so the
        /// result for a negative pos or a zero num depends on the server.
        /// </summary>
        private byte[] getFileCompressed(string path, int pos, int num, Ice.Context context__, bool explicitContext__)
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
                    checkTwowayOnly__("getFileCompressed");
                    delBase__ = getDelegate__();
                    FileServerDel_ del__ = (FileServerDel_)delBase__;
                    return del__.getFileCompressed(path, pos, num, context__);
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
        /// Only getFileInfoSeq and getFileCompressed have asynchronous forms. The callback object
        /// makes the call, receiving this proxy and itself, and the no-context overload hands it a
        /// null context.
        /// </summary>
        public void getFileInfoSeq_async(AMI_FileServer_getFileInfoSeq cb__, int partition)
        {
            cb__.invoke__(this, cb__, partition, null);
        }

        /// <summary>
        /// ctx__ is passed on as given, so an explicit null is not replaced by emptyContext_ as it
        /// is in the synchronous methods.
        /// </summary>
        public void getFileInfoSeq_async(AMI_FileServer_getFileInfoSeq cb__, int partition, Ice.Context ctx__)
        {
            cb__.invoke__(this, cb__, partition, ctx__);
        }

        public void getFileCompressed_async(AMI_FileServer_getFileCompressed cb__, string path, int pos, int num)
        {
            cb__.invoke__(this, cb__, path, pos, num, null);
        }

        public void getFileCompressed_async(AMI_FileServer_getFileCompressed cb__, string path, int pos, int num, Ice.Context ctx__)
        {
            cb__.invoke__(this, cb__, path, pos, num, ctx__);
        }

        /// <summary>
        /// A null proxy gives null, and a proxy that already implements FileServerPrx is returned
        /// itself with no remote call. Otherwise the target is asked through ice_isA, and only a
        /// yes wraps a copy of b. A no gives null, while an exception from ice_isA reaches the
        /// caller.
        /// </summary>
        public static FileServerPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            if(b is FileServerPrx)
            {
                return (FileServerPrx)b;
            }
            if(b.ice_isA("::IcePatch2::FileServer"))
            {
                FileServerPrxHelper h = new FileServerPrxHelper();
                h.copyFrom__(b);
                return h;
            }
            return null;
        }

        /// <summary>
        /// ctx is used only for the ice_isA request; the returned proxy is copied from b alone.
        /// </summary>
        public static FileServerPrx checkedCast(Ice.ObjectPrx b, Ice.Context ctx)
        {
            if(b == null)
            {
                return null;
            }
            if(b is FileServerPrx)
            {
                return (FileServerPrx)b;
            }
            if(b.ice_isA("::IcePatch2::FileServer", ctx))
            {
                FileServerPrxHelper h = new FileServerPrxHelper();
                h.copyFrom__(b);
                return h;
            }
            return null;
        }

        /// <summary>
        /// This form always switches to facet f first, so an existing FileServerPrx is not returned
        /// as is. A missing facet gives null, but other failures of ice_isA still propagate.
        /// </summary>
        public static FileServerPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA("::IcePatch2::FileServer"))
                {
                    FileServerPrxHelper h = new FileServerPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static FileServerPrx checkedCast(Ice.ObjectPrx b, string f, Ice.Context ctx)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA("::IcePatch2::FileServer", ctx))
                {
                    FileServerPrxHelper h = new FileServerPrxHelper();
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
        /// Makes no remote call and checks nothing: any non-null proxy is wrapped, and a new helper
        /// is made even when b is already a FileServerPrx.
        /// </summary>
        public static FileServerPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            FileServerPrxHelper h = new FileServerPrxHelper();
            h.copyFrom__(b);
            return h;
        }

        /// <summary>
        /// Switches to facet f without checking that the facet exists or implements FileServer.
        /// </summary>
        public static FileServerPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            FileServerPrxHelper h = new FileServerPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// These two overrides supply the FileServer delegates that the cast in every operation
        /// depends on.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new FileServerDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new FileServerDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, FileServerPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// A null proxy in the stream gives null. Any other proxy is wrapped in a new helper with
        /// no ice_isA check, as uncheckedCast does.
        /// </summary>
        public static FileServerPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                FileServerPrxHelper result = new FileServerPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
