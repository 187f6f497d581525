// Stand-in for the Ice runtime's marshalling stream: little-endian values, one-byte sizes below 255, proxies and user exceptions by type id.
namespace IceInternal
{
    using System;
    using System.Buffers.Binary;

    public class BasicStream
    {
        private readonly Ice.Communicator communicator_;
        private byte[] buf_;
        private int size_;
        private int pos_;
        private int encapsStart_;
        private readonly System.Collections.Generic.Stack<int[]> seqs_ = new();

        public BasicStream(Ice.Communicator communicator)
        {
            communicator_ = communicator;
            buf_ = new byte[64];
        }

        public BasicStream(Ice.Communicator communicator, byte[] data)
        {
            communicator_ = communicator;
            buf_ = data;
            size_ = data.Length;
        }

        internal byte[] finished()
        {
            return buf_[..size_];
        }

        internal void setByte(int pos, byte v)
        {
            buf_[pos] = v;
        }

        private int grow(int n)
        {
            if(size_ + n > buf_.Length)
            {
                System.Array.Resize(ref buf_, System.Math.Max(buf_.Length * 2, size_ + n));
            }
            size_ += n;
            return size_ - n;
        }

        private int take(int n)
        {
            if(n < 0 || n > size_ - pos_)
            {
                throw new Ice.MarshalException("unmarshal out of bounds");
            }
            pos_ += n;
            return pos_ - n;
        }

        public void writeByte(byte v)
        {
            int pos = grow(1);
            buf_[pos] = v;
        }

        public byte readByte()
        {
            return buf_[take(1)];
        }

        public void writeBool(bool v)
        {
            writeByte(v ? (byte)1 : (byte)0);
        }

        public bool readBool()
        {
            return readByte() != 0;
        }

        public void writeInt(int v)
        {
            int pos = grow(4);
            BinaryPrimitives.WriteInt32LittleEndian(buf_.AsSpan(pos), v);
        }

        public int readInt()
        {
            return BinaryPrimitives.ReadInt32LittleEndian(buf_.AsSpan(take(4)));
        }

        public void writeSize(int v)
        {
            if(v < 255)
            {
                writeByte((byte)v);
            }
            else
            {
                writeByte(255);
                writeInt(v);
            }
        }

        public int readSize()
        {
            byte b = readByte();
            return b < 255 ? b : readInt();
        }

        public void writeByteSeq(byte[] v)
        {
            v ??= new byte[0];
            writeSize(v.Length);
            int pos = grow(v.Length);
            System.Buffer.BlockCopy(v, 0, buf_, pos, v.Length);
        }

        public byte[] readByteSeq()
        {
            int sz = readSize();
            return buf_.AsSpan(take(sz), sz).ToArray();
        }

        public void writeString(string v)
        {
            writeByteSeq(System.Text.Encoding.UTF8.GetBytes(v ?? ""));
        }

        public string readString()
        {
            int sz = readSize();
            return System.Text.Encoding.UTF8.GetString(buf_, take(sz), sz);
        }

        public void writeStringDict(System.Collections.IDictionary v)
        {
            writeSize(v == null ? 0 : v.Count);
            foreach(System.Collections.DictionaryEntry e in v ?? new System.Collections.Hashtable())
            {
                writeString((string)e.Key);
                writeString((string)e.Value);
            }
        }

        public void readStringDict(System.Collections.IDictionary r)
        {
            for(int sz = readSize(); sz > 0; --sz)
            {
                string k = readString();
                r[k] = readString();
            }
        }

        /// <summary>
        /// Ice encodes a proxy as its identity (name and category), followed by facet and reference
        /// data, and writes a null proxy as an empty identity. This stub writes only the name, then
        /// facet and endpoint as plain strings, and writes a null proxy as one empty string.
        /// </summary>
        public void writeProxy(Ice.ObjectPrx v)
        {
            Ice.ObjectPrxHelperBase p = (Ice.ObjectPrxHelperBase)v;
            writeString(p == null ? "" : p.identity_.name);
            if(p != null)
            {
                writeString(p.facet_);
                writeString(p.endpoint_);
            }
        }

        public Ice.ObjectPrx readProxy()
        {
            string name = readString();
            if(name.Length == 0)
            {
                return null;
            }
            string facet = readString();
            return communicator_.createProxy__(new Ice.Identity(name), facet, readString());
        }

        public void writeUserException(Ice.UserException v)
        {
            writeString(v.ice_name());
            v.write__(this);
        }

        public void throwException()
        {
            string id = readString();
            foreach(System.Reflection.Assembly a in System.AppDomain.CurrentDomain.GetAssemblies())
            {
                System.Type t = a.GetType(id.Replace("::", "."));
                if(t != null && t.IsSubclassOf(typeof(Ice.UserException)))
                {
                    Ice.UserException ex = (Ice.UserException)System.Activator.CreateInstance(t);
                    ex.read__(this);
                    throw ex;
                }
            }
            throw new Ice.MarshalException("unknown user exception " + id);
        }

        private void checkFits(long count, int minSize)
        {
            if(count * minSize > size_ - pos_)
            {
                throw new Ice.MarshalException("sequence of " + count + " elements does not fit in the stream");
            }
        }

        public void startSeq(int count, int minSize)
        {
            checkFits(count, minSize);
            seqs_.Push(new int[] { count, minSize });
        }

        public void checkSeq()
        {
            int[] seq = seqs_.Peek();
            checkFits(seq[0] - 1, seq[1]);
        }

        public void endElement()
        {
            --seqs_.Peek()[0];
        }

        public void endSeq(int count)
        {
            seqs_.Pop();
        }

        /// <summary>
        /// Ice's encapsulation header is a size that counts itself, followed by two
        /// encoding-version bytes. Here it is a bare int that counts only the bytes after it, and
        /// startReadEncaps compares it against all remaining bytes.
        /// </summary>
        public void startWriteEncaps()
        {
            encapsStart_ = size_;
            writeInt(0);
        }

        public void endWriteEncaps()
        {
            BinaryPrimitives.WriteInt32LittleEndian(buf_.AsSpan(encapsStart_), size_ - encapsStart_ - 4);
        }

        public void startReadEncaps()
        {
            if(readInt() != size_ - pos_)
            {
                throw new Ice.MarshalException("encapsulation size does not match the request");
            }
        }
    }
}
