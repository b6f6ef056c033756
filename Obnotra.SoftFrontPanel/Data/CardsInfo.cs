/*
 * List of card entries that XmlSerializer reads or writes under a cards-info root.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotra.SoftFrontPanel.Data
{
    [XmlRoot("cards-info", Namespace = "Obnotra.SoftFrontPanel.Data")]
    public class CardsInfo : List<CardInfo>
    {
    }

}
