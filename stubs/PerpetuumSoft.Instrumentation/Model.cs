// Stand-in for the gauge library's instrument model: the named elements of an instrument, read
// from the plain form of an InstrumentationStream (<Instrument><Element Name="..."/>...</Instrument>).
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace PerpetuumSoft.Instrumentation.Model
{
    public class Element
    {
        public string Name { get; internal set; }
    }

    public class CustomLabels : Element
    {
        public List<TextItem> Labels { get; } = new List<TextItem>();
    }

    public class TextItem
    {
        public TextItem(double value, string text)
        {
            Value = value;
            Text = text;
        }

        public double Value { get; }

        public string Text { get; }
    }

    public class Instrument
    {
        /// <summary>
        /// In drawing order: the first element is the frame under all the others.
        /// </summary>
        internal readonly List<Element> Elements = new List<Element>();

        internal Instrument(string stream)
        {
            if (string.IsNullOrEmpty(stream))
            {
                return;
            }
            foreach (var element in XElement.Parse(stream).Elements())
            {
                var item = element.Name.LocalName == "CustomLabels" ? new CustomLabels() : new Element();
                item.Name = (string)element.Attribute("Name");
                Elements.Add(item);
            }
        }

        public Element GetByName(string name)
        {
            return Elements.FirstOrDefault(e => e.Name == name);
        }
    }
}
