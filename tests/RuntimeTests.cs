/*
 * Unit tests asserting which operation-mode pairs and stream reads pass and which throw
 * MarshalException.
 */
using Xunit;

public class RuntimeTests
{
    [Fact]
    public void CheckModeLetsNonmutatingReachIdempotentOnly()
    {
        // These two pairs pass, while Idempotent as the second argument throws after Normal or
        // Nonmutating.
        Ice.ObjectImpl.checkMode__(Ice.OperationMode.Idempotent, Ice.OperationMode.Nonmutating);
        Ice.ObjectImpl.checkMode__(Ice.OperationMode.Normal, Ice.OperationMode.Normal);
        Assert.Throws<Ice.MarshalException>(() => Ice.ObjectImpl.checkMode__(Ice.OperationMode.Normal, Ice.OperationMode.Idempotent));
        Assert.Throws<Ice.MarshalException>(() => Ice.ObjectImpl.checkMode__(Ice.OperationMode.Nonmutating, Ice.OperationMode.Idempotent));
    }

    [Fact]
    public void StartSeqRejectsACountThatCannotFit()
    {
        IceInternal.BasicStream is__ = new IceInternal.BasicStream(null, new byte[] { 3, 0, 0, 0, 0, 0, 0, 0 });
        int count = is__.readSize();
        // The count just read is rejected with 7 as second argument, while 1 is accepted.
        Assert.Throws<Ice.MarshalException>(() => is__.startSeq(count, 7));
        is__.startSeq(1, 7);
        is__.readInt();
        // One int fits in the remaining bytes, and a second read throws.
        Assert.Throws<Ice.MarshalException>(() => is__.readInt());
    }
}
