using System.ServiceModel;

namespace KactusDiscovery
{
    /// <summary>
    /// Opens the client side of the session-based channel to the application server:
    /// valueA is its host and valueB its port, reached at net.tcp://valueA:valueB/.
    /// </summary>
    public class ServiceWrapper<T>
    {
        public ServiceWrapper(string valueA, string valueB)
        {
            var binding = new NetTcpBinding(SecurityMode.None);
            var address = new EndpointAddress("net.tcp://" + valueA + ":" + valueB + "/");
            Channel = new ChannelFactory<T>(binding, address).CreateChannel();
        }

        public T Channel { get; private set; }
    }
}
