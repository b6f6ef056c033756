/*
 * XML-serializable model of the panel configuration: a root that holds the global network settings
 * and a list of card definitions. XmlSerializer creates each object with its parameterless
 * constructor and then sets only the properties whose elements appear in the input. Because of
 * that, the field initializers act as defaults for anything a file leaves out. The attribute names
 * fix the file format, so changing one stops existing files from filling that property.
 */
using System.Xml.Serialization;

namespace Obnotra.SoftFrontPanel.Data
{
    [XmlRoot("configuration", Namespace = "www.obnotraswitch.com/soft-front-panel")]
    public class Configuration
    {
        /// <summary>
        /// Both parts start non-null, so a file with no settings or cards still yields usable
        /// objects.
        /// </summary>
        private GlobalSettings _options = new GlobalSettings();
        private CardsInfo _cards = new CardsInfo();

        [XmlElement("settings")]
        public GlobalSettings Settings
        {
            get { return _options; }
            set { _options = value; }
        }

        [XmlElement("cards")]
        public CardsInfo CardsDefinition
        {
            get { return _cards; }
            set { _cards = value; }
        }
    }

    public class GlobalSettings
    {
        #region Private members

        /// <summary>
        /// This field has no initializer, so it reads as 0 when the element is absent.
        /// </summary>
        private int _broadcastListenningPort;
        private int _broadcastEchoTimeout = 2000;
        private int _broadcastEchoPort = 9999;
        /// <summary>
        /// Defaults to the IPv4 limited broadcast address, which reaches every host on the local
        /// segment.
        /// </summary>
        private string _broadcastAddress = "255.255.255.255";
        private int _directEchoTimeout = 2000;
        private int _directEchoPort = 9999;
        
        #endregion

        #region Public interface

        [XmlElement("broadcast-listenning-port", DataType = "int")]
        public int BroadcastListenningPort
        {
            get { return _broadcastListenningPort; }
            set { _broadcastListenningPort = value; }
        }

        [XmlElement("broadcast-echo-timeout", DataType = "int")]
        public int BroadcastEchoTimeout
        {
            get { return _broadcastEchoTimeout; }
            set { _broadcastEchoTimeout = value; }
        }

        [XmlElement("brodacast-echo-port", DataType = "int")]
        public int BroadcastEchoPort
        {
            get { return _broadcastEchoPort; }
            set {_broadcastEchoPort = value; }
        }

        [XmlElement("broadcast-address", DataType = "string")]
        public string BroadcastAddress
        {
            get { return _broadcastAddress; }
            set { _broadcastAddress = value; }
        }

        [XmlElement("direct-echo-timeout", DataType = "int")]
        public int DirectEchoTimeout
        {
            get { return _directEchoTimeout; }
            set { _directEchoTimeout = value; }
        }

        [XmlElement("direct-echo-port", DataType = "int")]
        public int DirectEchoPort
        {
            get { return _directEchoPort; }
            set { _directEchoPort = value; }
        }
        #endregion
    }


    public class CardInfo
    {
        #region Private members
        private string _cardType;
        /// <summary>
        /// This value is kept when the description element is absent. IsNullable lets a null value
        /// round-trip as an xsi:nil element instead of being dropped.
        /// </summary>
        private string _description = "No available.";
        private System.Xml.XmlElement _simulation;
        #endregion

        #region Public interface

        [XmlAttribute("cardtype", DataType = "string")]
        public string CardType
        {
            get { return _cardType; }
            set { _cardType = value; }
        }

        [XmlElement("description", DataType = "string", IsNullable = true)]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }


        /// <summary>
        /// The simulation element is kept as raw XML and is not parsed here, so its content can
        /// take any shape.
        /// </summary>
        [XmlAnyElement("simulation")]
        public System.Xml.XmlElement Simulation
        {
            get { return _simulation; }
            set { _simulation = value; }
        }
        #endregion

    }

}
