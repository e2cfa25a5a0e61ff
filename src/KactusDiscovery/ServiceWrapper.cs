using System.ServiceModel;

namespace KactusDiscovery
{
    /// <summary>
    /// Makes the channel to the application server's service T at net.tcp://{host}:{port}/{T's name}.
    /// </summary>
    public class ServiceWrapper<T>
    {
        public ServiceWrapper(string host, string port)
        {
            ChannelFactory<T> factory = new ChannelFactory<T>(new NetTcpBinding(SecurityMode.None),
                new EndpointAddress("net.tcp://" + host + ":" + port + "/" + typeof(T).Name));
            this.Channel = factory.CreateChannel();
        }

        public T Channel { get; private set; }
    }
}
