/*
 * Static helpers that use XmlSerializer to turn XML files or strings into objects of a given type,
 * and to write objects back to files. Each call builds a new serializer for the type, and the
 * caller casts the returned object. No exception is caught: a missing file or malformed XML
 * propagates to the caller. The finally blocks only make sure the reader or writer is closed.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Obnotra.SoftFrontPanel.Data
{
    public class ConfigurationManager
    {
        public static object LoadData(string fileName, Type classType)
        {
            object retObj = null;
            TextReader textReader = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(classType);
                textReader = new StreamReader(fileName);
                retObj = serializer.Deserialize(textReader);
            }
            finally
            {
                if (textReader != null)
                    textReader.Close();
            }
            return retObj;
        }

        public static object LoadDataStr(string xmlStr, Type classType)
        {
            object retObj = null;
            StringReader stringReader = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(classType);
                stringReader = new StringReader(xmlStr);
                retObj = serializer.Deserialize(stringReader);
            }
            finally
            {
                if (stringReader != null)
                    stringReader.Close();
            }
            return retObj;
        }

        public static void SaveData(string fileName, Type classType, object data)
        {
            TextWriter textWriter = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(classType);
                // StreamWriter creates the file or overwrites an existing one, writing UTF-8.
                textWriter = new StreamWriter(fileName);
                serializer.Serialize(textWriter, data);
            }
            finally
            {
                if (textWriter != null)
                    textWriter.Close();
            }
        }
    }
}
