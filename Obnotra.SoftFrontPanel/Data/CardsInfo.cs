using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotra.SoftFrontPanel.Data
{
    /// <summary>
    /// This root applies only when a list is serialized on its own. Inside Configuration it is
    /// written as cards.
    /// </summary>
    [XmlRoot("cards-info", Namespace = "Obnotra.SoftFrontPanel.Data")]
    public class CardsInfo : List<CardInfo>
    {
        /// <summary>
        /// The list itself, under the name its readers use.
        /// </summary>
        public CardsInfo Cards
        {
            get { return this; }
        }
    }

}
