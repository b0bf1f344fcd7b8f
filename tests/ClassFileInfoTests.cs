/*
 * Xunit tests of ClassFileInfo's OnTrance event. They cover subscribing one handler twice,
 * unsubscribing, and calling DataTrance through a .NET Remoting TCP proxy to a host instance
 * marshaled in the same process.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Xunit;

namespace RemoteTranceObject.Tests
{
    public class ClassFileInfoTests
    {
        [Fact]
        public void DataTranceReachesEverySubscriber()
        {
            ClassFileInfo fileInfo = new ClassFileInfo();
            List<string> received = new List<string>();
            ClassFileInfo.CallEventHandler handler = e => received.Add(e.SourceFilePath + " " + e.DestFilePath + " " + string.Join(" ", e.FileList));
            fileInfo.OnTrance += handler;
            // The same delegate is added twice, so the invocation list holds two entries and two
            // identical strings are expected.
            fileInfo.OnTrance += handler;
            fileInfo.DataTrance("/in", "/out", new List<string> { "a.txt", "b.txt" });
            Assert.Equal(new[] { "/in /out a.txt b.txt", "/in /out a.txt b.txt" }, received);
        }

        [Fact]
        public void RemovedHandlerIsNotCalledAndRequestIsDropped()
        {
            ClassFileInfo fileInfo = new ClassFileInfo();
            ClassFileInfo.CallEventHandler handler = e => Assert.Fail("removed handler called");
            fileInfo.OnTrance += handler;
            // After -= the list is empty. The test passes only if DataTrance with a null file list
            // neither throws nor calls the handler.
            fileInfo.OnTrance -= handler;
            fileInfo.DataTrance("/in", "/out", null);
        }

        [Fact]
        public void ProxyCallRaisesOnTranceInHost()
        {
            // The port and the "ClassFileInfo" URI given to Marshal must match the tcp URL used
            // for the proxy.
            ChannelServices.RegisterChannel(new TcpChannel(50123), false);
            ClassFileInfo host = new ClassFileInfo();
            RemotingServices.Marshal(host, "ClassFileInfo");
            List<string> received = null;
            // This handler sits on the host object, so the final assert checks that the proxy call
            // reached the host's event.
            host.OnTrance += e => received = e.FileList;
            ClassFileInfo proxy = (ClassFileInfo)Activator.GetObject(typeof(ClassFileInfo), "tcp://localhost:50123/ClassFileInfo");
            Assert.True(RemotingServices.IsTransparentProxy(proxy));
            proxy.DataTrance("/in", "/out", new List<string> { "a.txt" });
            Assert.Equal(new[] { "a.txt" }, received);
        }
    }
}
