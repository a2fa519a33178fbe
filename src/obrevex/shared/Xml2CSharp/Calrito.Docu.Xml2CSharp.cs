/*
 * Binds an IODD device description document to plain classes through XmlSerializer attributes, so
 * deserialising yields an object graph that mirrors the XML nesting. Every element uses one shared
 * IODD namespace, and attributes are unqualified except the xsi type attribute. A name or
 * namespace mismatch does not throw, because XmlSerializer skips unknown nodes; the property
 * simply stays null. Header, identity, features, datatype and standard-variable parts are separate
 * types joined by properties. Every value, numeric ones included, is kept as the raw attribute or
 * element text for callers to parse.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace obrevex.shared.Xml2CSharp
{
    /// <summary>
    /// XmlRoot only takes effect when this type is the root being deserialised. When the type is
    /// nested, the XmlElement attribute on the owning property sets the element name instead, here
    /// and for every type below.
    /// </summary>
    [XmlRoot(ElementName = "DocumentInfo", Namespace = "http://www.io-link.com/IODD/2010/10")]
    public class DocumentInfo
    {
        [XmlAttribute(AttributeName = "copyright")]
        public string Copyright { get; set; }

        [XmlAttribute(AttributeName = "releaseDate")]
        public string ReleaseDate { get; set; }

        [XmlAttribute(AttributeName = "version")]
        public string Version { get; set; }
    }

    /// <summary>
    /// Part, edition and technology are child elements rather than attributes. Each therefore needs
    /// the IODD namespace on its XmlElement, or it will not bind.
    /// </summary>
    [XmlRoot(ElementName = "ISO15745Reference", Namespace = "http://www.io-link.com/IODD/2010/10")]
    public class ISO15745Reference
    {

        [XmlElement(ElementName = "ISO15745Part", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public string ISO15745Part { get; set; }

        [XmlElement(ElementName = "ISO15745Edition", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public string ISO15745Edition { get; set; }

        [XmlElement(ElementName = "ProfileTechnology", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public string ProfileTechnology { get; set; }
    }

    /// <summary>
    /// Five text child elements plus one nested ISO15745Reference object; a child that is absent
    /// from the XML leaves its property null.
    /// </summary>
    [XmlRoot(ElementName = "ProfileHeader", Namespace = "http://www.io-link.com/IODD/2010/10")]
    public class ProfileHeader
    {

        [XmlElement(ElementName = "ProfileIdentification", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public string ProfileIdentification { get; set; }

        [XmlElement(ElementName = "ProfileRevision", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public string ProfileRevision { get; set; }

        [XmlElement(ElementName = "ProfileName", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public string ProfileName { get; set; }

        [XmlElement(ElementName = "ProfileSource", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public string ProfileSource { get; set; }

        [XmlElement(ElementName = "ProfileClassID", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public string ProfileClassID { get; set; }

        [XmlElement(ElementName = "ISO15745Reference", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public ISO15745Reference ISO15745Reference { get; set; }
    }

    /// <summary>
    /// VendorText, VendorUrl, DeviceName, DeviceFamily, Name and Description each bind only a
    /// textId attribute. Any inner text of these elements has no member to land in and is dropped.
    /// </summary>
    [XmlRoot(ElementName = "VendorText", Namespace = "http://www.io-link.com/IODD/2010/10")]
    public class VendorText
    {
        [XmlAttribute(AttributeName = "textId")]
        public string TextId { get; set; }
    }

    [XmlRoot(ElementName = "VendorUrl", Namespace = "http://www.io-link.com/IODD/2010/10")]
    public class VendorUrl
    {
        [XmlAttribute(AttributeName = "textId")]
        public string TextId { get; set; }
    }

    /// <summary>
    /// Unlike its sibling elements, VendorLogo binds a name attribute rather than textId.
    /// </summary>
    [XmlRoot(ElementName = "VendorLogo", Namespace = "http://www.io-link.com/IODD/2010/10")]
    public class VendorLogo
    {
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }
    }

    [XmlRoot(ElementName = "DeviceName", Namespace = "http://www.io-link.com/IODD/2010/10")]
    public class DeviceName
    {
        [XmlAttribute(AttributeName = "textId")]
        public string TextId { get; set; }
    }

    [XmlRoot(ElementName = "DeviceFamily", Namespace = "http://www.io-link.com/IODD/2010/10")]
    public class DeviceFamily
    {
        [XmlAttribute(AttributeName = "textId")]
        public string TextId { get; set; }
    }

    /// <summary>
    /// Name is reused by DeviceVariant and SingleValue, so a change to its binding affects both.
    /// </summary>
    [XmlRoot(ElementName = "Name", Namespace = "http://www.io-link.com/IODD/2010/10")]
    public class Name
    {
        [XmlAttribute(AttributeName = "textId")]
        public string TextId { get; set; }
    }

    [XmlRoot(ElementName = "Description", Namespace = "http://www.io-link.com/IODD/2010/10")]
    public class Description
    {
        [XmlAttribute(AttributeName = "textId")]
        public string TextId { get; set; }
    }

    /// <summary>
    /// Two nested textId holders plus three attributes; productId, deviceIcon and deviceSymbol are
    /// kept verbatim as strings.
    /// </summary>
    [XmlRoot(ElementName = "DeviceVariant", Namespace = "http://www.io-link.com/IODD/2010/10")]
    public class DeviceVariant
    {

        [XmlElement(ElementName = "Name", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public Name Name { get; set; }

        [XmlElement(ElementName = "Description", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public Description Description { get; set; }

        [XmlAttribute(AttributeName = "productId")]
        public string ProductId { get; set; }

        [XmlAttribute(AttributeName = "deviceIcon")]
        public string DeviceIcon { get; set; }

        [XmlAttribute(AttributeName = "deviceSymbol")]
        public string DeviceSymbol { get; set; }
    }

    /// <summary>
    /// A list, so every DeviceVariant of the collection binds, in document order.
    /// </summary>
    [XmlRoot(ElementName = "DeviceVariantCollection", Namespace = "http://www.io-link.com/IODD/2010/10")]
    public class DeviceVariantCollection
    {
        [XmlElement(ElementName = "DeviceVariant", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public List<DeviceVariant> DeviceVariant { get; set; }
    }

    /// <summary>
    /// Vendor and device references are bound as child objects, while the vendor and device ids are
    /// bound as attributes. vendorId and deviceId stay strings, so a numeric comparison needs
    /// parsing first.
    /// </summary>
    [XmlRoot(ElementName = "DeviceIdentity", Namespace = "http://www.io-link.com/IODD/2010/10")]
    public class DeviceIdentity
    {
        [XmlElement(ElementName = "VendorText", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public VendorText VendorText { get; set; }

        [XmlElement(ElementName = "VendorUrl", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public VendorUrl VendorUrl { get; set; }

        [XmlElement(ElementName = "VendorLogo", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public VendorLogo VendorLogo { get; set; }

        [XmlElement(ElementName = "DeviceName", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public DeviceName DeviceName { get; set; }

        [XmlElement(ElementName = "DeviceFamily", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public DeviceFamily DeviceFamily { get; set; }

        [XmlElement(ElementName = "DeviceVariantCollection", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public DeviceVariantCollection DeviceVariantCollection { get; set; }

        [XmlAttribute(AttributeName = "vendorId")]
        public string VendorId { get; set; }

        [XmlAttribute(AttributeName = "vendorName")]
        public string VendorName { get; set; }

        [XmlAttribute(AttributeName = "deviceId")]
        public string DeviceId { get; set; }
    }

    /// <summary>
    /// Each lock attribute is kept as its literal text with no conversion to bool.
    /// </summary>
    [XmlRoot(ElementName = "SupportedAccessLocks", Namespace = "http://www.io-link.com/IODD/2010/10")]
    public class SupportedAccessLocks
    {
        [XmlAttribute(AttributeName = "parameter")]
        public string Parameter { get; set; }

        [XmlAttribute(AttributeName = "dataStorage")]
        public string DataStorage { get; set; }

        [XmlAttribute(AttributeName = "localParameterization")]
        public string LocalParameterization { get; set; }

        [XmlAttribute(AttributeName = "localUserInterface")]
        public string LocalUserInterface { get; set; }
    }

    /// <summary>
    /// Pairs the nested SupportedAccessLocks element with three attributes. dataStorage exists both
    /// here and on SupportedAccessLocks; the two are separate properties bound from different
    /// elements.
    /// </summary>
    [XmlRoot(ElementName = "Features", Namespace = "http://www.io-link.com/IODD/2010/10")]
    public class Features
    {
        [XmlElement(ElementName = "SupportedAccessLocks", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public SupportedAccessLocks SupportedAccessLocks { get; set; }

        [XmlAttribute(AttributeName = "blockParameter")]
        public string BlockParameter { get; set; }

        [XmlAttribute(AttributeName = "dataStorage")]
        public string DataStorage { get; set; }

        [XmlAttribute(AttributeName = "profileCharacteristic")]
        public string ProfileCharacteristic { get; set; }
    }

    /// <summary>
    /// Couples a value attribute with an optional Name reference. Datatype, SimpleDatatype and
    /// StdVariableRef each hold a list of these, in document order.
    /// </summary>
    [XmlRoot(ElementName = "SingleValue", Namespace = "http://www.io-link.com/IODD/2010/10")]
    public class SingleValue
    {

        [XmlElement(ElementName = "Name", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public Name Name { get; set; }

        [XmlAttribute(AttributeName = "value")]
        public string Value { get; set; }
    }

    /// <summary>
    /// Carries the union of members for every datatype kind. Whether SingleValue, RecordItem,
    /// SimpleDatatype, ValueRange, count, fixedLength or encoding are filled depends on what the
    /// element contains; the rest stay null.
    /// </summary>
    [XmlRoot(ElementName = "Datatype", Namespace = "http://www.io-link.com/IODD/2010/10")]
    public class Datatype
    {
        /// <summary>
        /// XmlElement on a list, with no XmlArray, means the SingleValue children sit directly
        /// under Datatype with no wrapper element.
        /// </summary>
        [XmlElement(ElementName = "SingleValue", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public List<SingleValue> SingleValue { get; set; }

        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Bound in the XML Schema instance namespace, so this reads the xsi-prefixed type
        /// attribute, not an unqualified attribute named type.
        /// </summary>
        [XmlAttribute(AttributeName = "type", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string Type { get; set; }

        [XmlElement(ElementName = "RecordItem", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public List<RecordItem> RecordItem { get; set; }

        /// <summary>
        /// bitLength stays text, so a caller computing a size must parse it first; for example,
        /// "16" becomes 16 bits, which is 2 bytes.
        /// </summary>
        [XmlAttribute(AttributeName = "bitLength")]
        public string BitLength { get; set; }

        [XmlAttribute(AttributeName = "subindexAccessSupported")]
        public string SubindexAccessSupported { get; set; }

        [XmlElement(ElementName = "SimpleDatatype", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public SimpleDatatype SimpleDatatype { get; set; }

        [XmlAttribute(AttributeName = "count")]
        public string Count { get; set; }

        [XmlAttribute(AttributeName = "fixedLength")]
        public string FixedLength { get; set; }

        [XmlAttribute(AttributeName = "encoding")]
        public string Encoding { get; set; }

        [XmlElement(ElementName = "ValueRange", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public ValueRange ValueRange { get; set; }
    }

    /// <summary>
    /// A list, so every Datatype child of the collection binds, in document order.
    /// </summary>
    [XmlRoot(ElementName = "DatatypeCollection", Namespace = "http://www.io-link.com/IODD/2010/10")]
    public class DatatypeCollection
    {
        [XmlElement(ElementName = "Datatype", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public List<Datatype> Datatype { get; set; }
    }

    /// <summary>
    /// Combines the id attribute with optional extra data. SingleValue is a list, but
    /// StdSingleValueRef and StdRecordItemRef are each a single object.
    /// </summary>
    [XmlRoot(ElementName = "StdVariableRef", Namespace = "http://www.io-link.com/IODD/2010/10")]
    public class StdVariableRef
    {
        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }

        [XmlElement(ElementName = "StdSingleValueRef", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public StdSingleValueRef StdSingleValueRef { get; set; }

        [XmlElement(ElementName = "SingleValue", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public List<SingleValue> SingleValue { get; set; }

        [XmlElement(ElementName = "StdRecordItemRef", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public StdRecordItemRef StdRecordItemRef { get; set; }

        /// <summary>
        /// excludedFromDataStorage, defaultValue and fixedLengthRestriction are unqualified
        /// attributes kept as raw text.
        /// </summary>
        [XmlAttribute(AttributeName = "excludedFromDataStorage")]
        public string ExcludedFromDataStorage { get; set; }

        [XmlAttribute(AttributeName = "defaultValue")]
        public string DefaultValue { get; set; }

        [XmlAttribute(AttributeName = "fixedLengthRestriction")]
        public string FixedLengthRestriction { get; set; }
    }

    [XmlRoot(ElementName = "StdSingleValueRef", Namespace = "http://www.io-link.com/IODD/2010/10")]
    public class StdSingleValueRef
    {
        [XmlAttribute(AttributeName = "value")]
        public string Value { get; set; }
    }

    /// <summary>
    /// subindex and defaultValue stay strings, so a numeric subindex must be parsed before use.
    /// </summary>
    [XmlRoot(ElementName = "StdRecordItemRef", Namespace = "http://www.io-link.com/IODD/2010/10")]
    public class StdRecordItemRef
    {
        [XmlAttribute(AttributeName = "subindex")]
        public string Subindex { get; set; }

        [XmlAttribute(AttributeName = "defaultValue")]
        public string DefaultValue { get; set; }
    }

    /// <summary>
    /// SimpleDatatype is the element nested inside Datatype. It repeats part of Datatype's shape:
    /// the xsi type attribute, bitLength and a SingleValue list.
    /// </summary>
    [XmlRoot(ElementName = "SimpleDatatype", Namespace = "http://www.io-link.com/IODD/2010/10")]
    public class SimpleDatatype
    {
        [XmlElement(ElementName = "SingleValue", Namespace = "http://www.io-link.com/IODD/2010/10")]
        public List<SingleValue> SingleValue { get; set; }

        /// <summary>
        /// Uses the same schema-instance namespace as Datatype.Type, so both properties read the
        /// xsi-prefixed type attribute.
        /// </summary>
        [XmlAttribute(AttributeName = "type", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string Type { get; set; }

        [XmlAttribute(AttributeName = "bitLength")]
        public string BitLength { get; set; }
    }

}
