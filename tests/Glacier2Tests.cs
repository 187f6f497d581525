/*
 * Checks that Glacier2.RouterPrx is an Ice.RouterPrx, and that an asynchronous destroy call
 * reports its failures through the callback. With no servant under the identity it reports
 * ObjectNotExistException. Once a servant without that operation is added, it reports
 * OperationNotExistException for destroy, and ice_response is never reached.
 */
using Xunit;

public class Glacier2Tests
{
    private class Destroyed : Glacier2.AMI_SessionControl_destroy
    {
        public bool done;
        public System.Exception failure;

        public override void ice_response()
        {
            done = true;
        }

        public override void ice_exception(System.Exception ex)
        {
            failure = ex;
        }
    }

    [Fact]
    public void DeclarationsRunAgainstTheRuntime()
    {
        Assert.True(typeof(Ice.RouterPrx).IsAssignableFrom(typeof(Glacier2.RouterPrx)));
        Ice.ObjectAdapter adapter = new Ice.Communicator().createObjectAdapter(System.Guid.NewGuid().ToString());
        Ice.ObjectPrx control = adapter.createProxy(new Ice.Identity("control"));
        Destroyed cb = new Destroyed();
        // The fields are read straight after invoke__, so the test relies on the callback running
        // before invoke__ returns; the second call overwrites failure.
        cb.invoke__(control, cb, null);
        Assert.IsType<Ice.ObjectNotExistException>(cb.failure);
        adapter.add(new Services.TopicManagerI(), new Ice.Identity("control"));
        cb.invoke__(control, cb, null);
        Assert.Equal("destroy", Assert.IsType<Ice.OperationNotExistException>(cb.failure).operation);
        Assert.False(cb.done);
    }
}
