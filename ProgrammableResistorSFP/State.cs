using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;

namespace ProgrammableResistorSFP
{
	/// <summary>
	/// Contains simulation settings for one channel of the card.
	/// </summary>
	public class ChannelSettings
	{
		double _currentRes;
		public ChannelSettings(){}

		[XmlAttribute("currentResistance")]
		public double CurrentResistance{get{return _currentRes;} set{_currentRes = value;}}
	}

	/// <summary>
	/// Contains simulation settings for all channels.
	/// </summary>
	public class ChannelsStates
	{
		ArrayList _channels = new ArrayList();
		public ChannelsStates(){}
		/// <summary>
		/// Each entry is written as a "channel" element holding one ChannelSettings; the list order
		/// is the channel order.
		/// </summary>
		[XmlElement("channel", Type=typeof(ChannelSettings))]
		public ArrayList Channels{get{return _channels;} set{_channels = value;}}
		
		/// <summary>
		/// Stays null until set; XmlSerializer then omits the element and a loaded state leaves it
		/// null.
		/// </summary>
		bool[] _switchesSettings;
		[XmlElement("switchesSettings")]
		public bool[] SwitchesSettings {get{return _switchesSettings;} set{_switchesSettings = value;}}
	}

	/// <summary>
	/// Defines the structure of the simulation settings collected in XML-file.
	/// </summary>
	[XmlRoot("state", Namespace="www.vendor.example/state/programable-resistor-sfp")]
	public class State
	{
		/// <summary>
		/// Starts as an empty string so CardType is never null on a fresh state.
		/// </summary>
		string _cardType = string.Empty;
		ChannelsStates _channels = new ChannelsStates();
		public State(){}

		[XmlElement("cardtype", DataType="string")]
		public string CardType {get{return _cardType;} set{_cardType = value;}}

		[XmlElement("channels")]
		public ChannelsStates Channels {get{return _channels;} set{_channels = value;}}
	}
}
