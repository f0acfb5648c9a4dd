using System.ServiceModel;

namespace KactusDiscovery
{
    /// <summary>
    /// Opens the client side of the session-based channel to the application server
    /// at net.tcp://host:port/.
    /// </summary>
    public class ServiceWrapper<T>
    {
        public ServiceWrapper(string host, string port)
        {
            var binding = new NetTcpBinding(SecurityMode.None);
            var address = new EndpointAddress("net.tcp://" + host + ":" + port + "/");
            Channel = new ChannelFactory<T>(binding, address).CreateChannel();
        }

        public T Channel { get; private set; }
    }
}
