/*
 * Maps the root element of an IODD device description onto objects for
 * System.Xml.Serialization.XmlSerializer: each property binds one child element or attribute by
 * name and namespace, so one deserialization of IODevice fills the nested DocumentInfo,
 * ProfileHeader, ProfileBody and other section objects.
 */
namespace obrevex.shared.Xml2CSharp
{
    /// <summary>
    /// The input's root element name and namespace must match these exactly, or
    /// XmlSerializer.Deserialize rejects the document.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("IODevice", Namespace="http://www.io-link.com/IODD/2010/10")]
    public class IODevice {
        
        /// <summary>
        /// A child element absent from the input leaves its property null, so check a section
        /// before reading into it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DocumentInfo", Namespace="http://www.io-link.com/IODD/2010/10")]
        public DocumentInfo DocumentInfo { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("ProfileHeader", Namespace="http://www.io-link.com/IODD/2010/10")]
        public ProfileHeader ProfileHeader { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("ProfileBody", Namespace="http://www.io-link.com/IODD/2010/10")]
        public ProfileBody ProfileBody { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("CommNetworkProfile", Namespace="http://www.io-link.com/IODD/2010/10")]
        public CommNetworkProfile CommNetworkProfile { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("ExternalTextCollection", Namespace="http://www.io-link.com/IODD/2010/10")]
        public ExternalTextCollection ExternalTextCollection { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("Stamp", Namespace="http://www.io-link.com/IODD/2010/10")]
        public Stamp Stamp { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("xsi", Namespace="http://www.w3.org/2000/xmlns/")]
        public string Xsi { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("xmlns")]
        public string Xmlns { get; set; }
        
        /// <summary>
        /// Because this binds by the XML Schema instance namespace, it matches the schemaLocation
        /// attribute whatever prefix the input uses for that namespace.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("schemaLocation", Namespace="http://www.w3.org/2001/XMLSchema-instance")]
        public string SchemaLocation { get; set; }
    }
}
