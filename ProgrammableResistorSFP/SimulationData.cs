using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;

namespace ProgrammableResistorSFP
{
	/// <summary>
	/// The container of the information that defines the simulation properties of one channel.
	/// </summary>
	public class ChannelInfo
	{
		int _bits;
		double _minResistance;
		double _maxResistance;
		double _residualResistance;
		double _resolution;

		/// <summary>
		/// The XML attribute names here must match the saved files exactly; renaming one makes
		/// existing files load that value as zero.
		/// </summary>
		[XmlAttribute("bits", DataType="int")]
		public int BitsCount {get{return _bits;} set{_bits = value;}}

		[XmlAttribute("min_resistance", DataType="double")]
		public double MinimumResistance {get{return _minResistance;} set{_minResistance = value;}}

		[XmlAttribute("max_resistance", DataType="double")]
		public double MaximumResistance {get{return _maxResistance;} set{_maxResistance = value;}}

		[XmlAttribute("residual_resistance", DataType="double")]
		public double ResidualResistance {get{return _residualResistance;} set{_residualResistance = value;}}

		[XmlAttribute("resolution", DataType="double")]
		public double Resolution {get{return _resolution;} set{_resolution = value;}}
	}

	/// <summary>
	/// Contains simulation information for all channels.
	/// </summary>
	public class ChannelsInfo
	{
		/// <summary>
		/// Starts empty rather than null, so a file with no channel elements gives an empty list.
		/// </summary>
		ArrayList _channels = new ArrayList();
		/// <summary>
		/// XmlSerializer writes each entry as a repeated "channel" element directly inside
		/// "channels", with no wrapper, and reads them back as ChannelInfo objects in document
		/// order.
		/// </summary>
		[XmlElement("channel", Type=typeof(ChannelInfo))]
		public ArrayList Channels{get{return _channels;} set{_channels = value;}}
	}

	/// <summary>
	/// Defines the structure of the simulation information collected in XML-file.
	/// </summary>
	[XmlRoot("data", Namespace="www.vendor.example/soft-front-panel/programmableResistor")]
	public class SimulationsXML
	{
		/// <summary>
		/// Created up front so a new SimulationsXML serializes a "channels" element even before any
		/// channel is added.
		/// </summary>
		ChannelsInfo _channels = new ChannelsInfo();
		[XmlElement("channels")]
		public ChannelsInfo ChannelsInformation {get{return _channels;} set{_channels = value;}}
	}
}
