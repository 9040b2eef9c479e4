/*
 * Holds one value decoded from a NetReadBuffer: subclasses fill mData in doDecode, and ByteEx
 * reads a single byte and converts implicitly to byte.
 */
namespace LoveDance.Client.Network
{
    public abstract class DoDecode<T> : IDoDecode
    {
        public T mData = default(T);
        public abstract void doDecode(NetReadBuffer DataIn);
    }

    public class ByteEx : DoDecode<byte>
    {

        public override void doDecode(NetReadBuffer DataIn)
        {
            mData = DataIn.GetByte();
        }

        public static implicit operator byte(ByteEx byteEx)
        {
            return byteEx.mData;
        }
    }
}
