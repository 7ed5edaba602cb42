/*
 * Declares a contract for objects that configure themselves from an XmlElement.
 */
using System.Xml;

namespace App {
    public interface IXmlConfigurable {
        void Configure(XmlElement logElement);
    }
}
