using System.Collections.Generic;
using System.Linq;
using ValnoLia.U3.BussinessLayer;
using Xunit;

namespace Tests
{
    public class MessageProcessTests
    {
        [Fact]
        public void MessageProcess_SaysConnectedWhenThePagerIsFound_AndNotWhenItIsGone()
        {
            var states = new List<bool>();
            MessageProcess.MessageProcess.DeviceChangeSignal handler = connected => { lock (states) states.Add(connected); };
            // Waits until no earlier device is listed, so the true signal comes from this test's
            // pager.
            PagerStandIn.Until(() => U3DeviceList.Instance.Devices.Count == 0);
            MessageProcess.MessageProcess.GetInstance().sig_DeviceChange += handler;
            try
            {
                using (var t = new TempFolder())
                using (new PagerStandIn(t.Path))
                {
                    U3DeviceList.Instance.PingNetWorkThread();
                    PagerStandIn.Until(() => { lock (states) return states.Contains(true); });
                }
                PagerStandIn.Until(() => { lock (states) return !states.Last(); });
                Assert.False(MessageProcess.MessageProcess.GetInstance().m_Connected);
            }
            finally
            {
                // Unhooked in finally, even after a failed assertion, since the instance is
                // shared.
                MessageProcess.MessageProcess.GetInstance().sig_DeviceChange -= handler;
            }
        }
    }
}
