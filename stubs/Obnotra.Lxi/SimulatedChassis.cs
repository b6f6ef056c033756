// Stand-in for the instruments behind the driver library: the simulated chassis described in
// Chassis.xml beside the program. Each card keeps what its subunits were given for as long as the
// program runs; no network traffic is made.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Obnotra.Lxi.Piplx;

namespace Obnotra.Lxi
{
    internal class SimulatedChassis
    {
        /// <summary>
        /// Every card seen so far, by host, bus and device, so a card keeps its state across
        /// connections.
        /// </summary>
        private static readonly Dictionary<string, SimulatedCard> known = new Dictionary<string, SimulatedCard>();
        private static readonly Dictionary<string, int> clients = new Dictionary<string, int>();
        internal static readonly object Sync = new object();

        public XElement Identity;
        public List<SimulatedCard> Cards = new List<SimulatedCard>();

        /// <summary>
        /// How many device managers are connected to this chassis now.
        /// </summary>
        public int Clients
        {
            get { return clients.TryGetValue(Host, out var count) ? count : 0; }
            set { clients[Host] = value; }
        }

        public string Host => (string)Identity.Attribute("host") ?? string.Empty;

        /// <summary>
        /// Reads the chassis data anew on each call, so an edited file is seen by the next connection.
        /// </summary>
        public static List<SimulatedChassis> ReadAll()
        {
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Chassis.xml");
            var result = new List<SimulatedChassis>();
            lock (Sync)
            {
                foreach (var element in XDocument.Load(file).Root.Elements("chassis"))
                {
                    var chassis = new SimulatedChassis { Identity = element };
                    foreach (var card in element.Elements("card"))
                    {
                        var key = chassis.Host + "/" + card.Attribute("bus").Value + "/" + card.Attribute("device").Value;
                        if (!known.ContainsKey(key))
                        {
                            known[key] = new SimulatedCard(card);
                        }
                        chassis.Cards.Add(known[key]);
                    }
                    result.Add(chassis);
                }
            }
            return result;
        }

        /// <summary>
        /// An empty address is the local PXI chassis; anything else must be the host of an LXI one.
        /// </summary>
        public static SimulatedChassis Find(string address)
        {
            var chassis = ReadAll().FirstOrDefault(c => string.Equals(c.Host, address.Trim(), StringComparison.OrdinalIgnoreCase));
            if (chassis == null)
            {
                throw new IOException(address.Length == 0
                    ? "No local PXI chassis answers."
                    : "No device answers at " + address + ".");
            }
            return chassis;
        }
    }

    internal class SimulatedCard
    {
        public string TypeCode;
        public int Bus;
        public int Device;
        public List<SimulatedSubunit> Subunits = new List<SimulatedSubunit>();
        /// <summary>
        /// The card object of the client that holds the card open, or null.
        /// </summary>
        public Card Owner;
        public AccessType Access;

        public SimulatedCard(XElement card)
        {
            TypeCode = card.Attribute("type").Value;
            Bus = int.Parse(card.Attribute("bus").Value);
            Device = int.Parse(card.Attribute("device").Value);
            foreach (var subunit in card.Elements())
            {
                Subunits.Add(new SimulatedSubunit(subunit.Name.LocalName == "resistor" ? SubunitType.Resistor : SubunitType.Switch,
                    int.Parse(subunit.Attribute("bits").Value)));
            }
        }
    }

    internal class SimulatedSubunit
    {
        public SubunitType Type;
        public int Bits;
        public int Data;

        public SimulatedSubunit(SubunitType type, int bits)
        {
            Type = type;
            Bits = bits;
            // A resistor starts with every resistor bypassed, a switch bank with every switch open.
            Data = type == SubunitType.Resistor ? Mask : 0;
        }

        public int Mask => Bits >= 32 ? -1 : (1 << Bits) - 1;
    }
}
