/*
 * Identifies an account by an ID string and a provider type, compares providers by value over both
 * fields, and writes itself to XML as ID and Type child elements. The parameterless constructor
 * exists for XML deserialization, where ReadXml fills the private setters.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Galrevio.Wunderlist.Business.Entities
{
    public class Provider : IXmlSerializable
    {
        [System.Obsolete("Only for serialization/deserialization")]
        public Provider() { }

        public Provider(string id, ProviderType type)
        {
            ID = id;
            Type = type;
        }

        public string ID { get; private set; }

        public ProviderType Type { get; private set; }

        public override bool Equals(object obj)
        {
            return obj is Provider && Equals((Provider)obj);
        }

        private bool Equals(Provider other)
        {
            // IDs compare as strings, so case matters.
            return other.ID == ID && other.Type == Type;
        }

        public override int GetHashCode()
        {
            // Concatenation uses the enum name, so Facebook with ID "42" hashes "Facebook42";
            // equal providers always build the same string.
            return (Type + ID).GetHashCode();
        }
        
        public static bool operator ==(Provider a, Provider b)
        {
            // object.Equals returns true for two nulls and false for one null, and otherwise calls
            // the override, so == never recurses into itself.
            return object.Equals(a, b);
        }

        public static bool operator !=(Provider a, Provider b)
        {
            return !(a == b);
        }

        public enum ProviderType
        {
            Wunderlist,
            Email,
            Facebook,
            Outlook,
            Unknown,
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader reader)
        {
            reader.Read(); // Always needs to be called first when implementing IXmlSerializable

            // Read the ID element
            reader.ReadStartElement("ID");
            ID = reader.ReadContentAsString();
            reader.ReadEndElement();

            // Read the Type element
            reader.ReadStartElement("Type");
            // Enum.Parse throws if the text is not a member name.
            Type = (ProviderType)Enum.Parse(typeof(ProviderType), reader.ReadContentAsString());
            reader.ReadEndElement();

            // Consumes the wrapper element's end tag, leaving the reader past this provider.
            reader.ReadEndElement();
        }

        void System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter writer)
        {
            // Add the ID and Type of the provider to the XML returned
            writer.WriteElementString("ID", ID);
            // Writes the enum name, the form Enum.Parse accepts when reading back.
            writer.WriteElementString("Type", Type.ToString());
        }
    }
}
