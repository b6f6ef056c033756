// Stand-in for the driver library's LXI discovery: it answers for the LXI chassis of Chassis.xml
// (SimulatedChassis.cs) without sending a broadcast.
using System.Linq;

namespace Obnotra.Lxi.Communication
{
    public enum LxiClass
    {
        A,
        B,
        C
    }

    public class DeviceInfo
    {
        public string Name { get; set; }
        public string Host { get; set; }
        public string SerialNumber { get; set; }
        public string Model { get; set; }
        public string Firmware { get; set; }
        public string Description { get; set; }
        public LxiClass LxiClass { get; set; }
        public string Version { get; set; }
        public int RpcPort { get; set; }
        public int EchoPort { get; set; }
        public int CardsCount { get; set; }
        public int OpenedCardsCount { get; set; }
        public int ClientsCount { get; set; }
    }

    public static class Discovery
    {
        /// <summary>
        /// Returns a description of each LXI chassis that answers the broadcast on the echo port.
        /// </summary>
        public static DeviceInfo[] Discover(string broadcastAddress, int listenningPort, int echoPort, int timeout)
        {
            return SimulatedChassis.ReadAll().Where(c => c.Host.Length > 0).Select(c =>
            {
                string Value(string name) => (string)c.Identity.Attribute(name) ?? string.Empty;
                lock (SimulatedChassis.Sync)
                {
                    return new DeviceInfo
                    {
                        Name = Value("name"),
                        Host = c.Host,
                        SerialNumber = Value("serial"),
                        Model = Value("model"),
                        Firmware = Value("firmware"),
                        Description = Value("description"),
                        LxiClass = (LxiClass)System.Enum.Parse(typeof(LxiClass), Value("lxi-class")),
                        Version = Value("version"),
                        RpcPort = int.Parse(Value("rpc-port")),
                        EchoPort = echoPort,
                        CardsCount = c.Cards.Count,
                        OpenedCardsCount = c.Cards.Count(card => card.Owner != null),
                        ClientsCount = c.Clients
                    };
                }
            }).ToArray();
        }
    }
}
