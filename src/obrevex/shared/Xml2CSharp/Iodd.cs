/*
 * Maps IO-Link device description (IODD) XML onto plain classes that
 * System.Xml.Serialization.XmlSerializer can fill as an object tree. ProfileBody holds
 * DeviceIdentity and DeviceFunction. DeviceFunction branches into variable, process data, error,
 * event and user interface collections, while CommNetworkProfile, ExternalTextCollection and Stamp
 * model transport settings, localized texts and the checksum stamp. Every element property uses
 * the same IODD namespace URI, so an element binds only when both its local name and its namespace
 * match; attributes have no namespace and so match unprefixed attributes. No type has methods, and
 * every leaf value is a string, so parsing numbers and booleans and following id references across
 * the tree are left to consuming code.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace obrevex.shared.Xml2CSharp
{	
	/// <summary>
	/// One field of a record datatype, located by subindex and bitOffset. Its type can come from an
	/// inline SimpleDatatype child or from a DatatypeRef child that names a datatype by id. An
	/// absent child element leaves that property null, so callers need to check both before
	/// deciding which one applies.
	/// </summary>
	[XmlRoot(ElementName="RecordItem", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class RecordItem {
		[XmlElement(ElementName="SimpleDatatype", Namespace="http://www.io-link.com/IODD/2010/10")]
		public SimpleDatatype SimpleDatatype { get; set; }
		[XmlElement(ElementName="Name", Namespace="http://www.io-link.com/IODD/2010/10")]
		public Name Name { get; set; }
		/// <summary>
		/// Kept as raw text, so comparing it with RecordItemInfo.Subindex or RecordItemRef.Subindex
		/// compares strings unless both are parsed first. For example, "01" and "1" differ as text
		/// but are equal as numbers.
		/// </summary>
		[XmlAttribute(AttributeName="subindex")]
		public string Subindex { get; set; }
		/// <summary>
		/// The offset as written in the XML, for example "8". Using it as a bit position requires
		/// parsing it first.
		/// </summary>
		[XmlAttribute(AttributeName="bitOffset")]
		public string BitOffset { get; set; }
		[XmlElement(ElementName="DatatypeRef", Namespace="http://www.io-link.com/IODD/2010/10")]
		public DatatypeRef DatatypeRef { get; set; }
	}
	
	/// <summary>
	/// Pairs a subindex with a defaultValue for one record field of a Variable. Both values are raw
	/// attribute text.
	/// </summary>
	[XmlRoot(ElementName="RecordItemInfo", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class RecordItemInfo {
		[XmlAttribute(AttributeName="subindex")]
		public string Subindex { get; set; }
		[XmlAttribute(AttributeName="defaultValue")]
		public string DefaultValue { get; set; }
	}
	
	/// <summary>
	/// A device variable carrying its own id, index, access rights and default value, plus optional
	/// Datatype and Name children.
	/// </summary>
	[XmlRoot(ElementName="Variable", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class Variable {
		[XmlElement(ElementName="Datatype", Namespace="http://www.io-link.com/IODD/2010/10")]
		public Datatype Datatype { get; set; }
		/// <summary>
		/// Because the List property uses XmlElement and not XmlArray, each repeated RecordItemInfo
		/// element sits directly under Variable with no wrapper element, and each one becomes a
		/// list item in document order.
		/// </summary>
		[XmlElement(ElementName="RecordItemInfo", Namespace="http://www.io-link.com/IODD/2010/10")]
		public List<RecordItemInfo> RecordItemInfo { get; set; }
		[XmlElement(ElementName="Name", Namespace="http://www.io-link.com/IODD/2010/10")]
		public Name Name { get; set; }
		[XmlAttribute(AttributeName="id")]
		public string Id { get; set; }
		/// <summary>
		/// Stored verbatim. Nothing here limits or checks which access values appear.
		/// </summary>
		[XmlAttribute(AttributeName="accessRights")]
		public string AccessRights { get; set; }
		[XmlAttribute(AttributeName="index")]
		public string Index { get; set; }
		[XmlAttribute(AttributeName="defaultValue")]
		public string DefaultValue { get; set; }
		/// <summary>
		/// Stays a string, so a caller must interpret text such as "true" or "false". When the
		/// attribute is missing the property is null, not false.
		/// </summary>
		[XmlAttribute(AttributeName="excludedFromDataStorage")]
		public string ExcludedFromDataStorage { get; set; }
	}
	
	/// <summary>
	/// Names a datatype by datatypeId. The serializer does not resolve the id, so finding the
	/// matching definition is up to the caller.
	/// </summary>
	[XmlRoot(ElementName="DatatypeRef", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class DatatypeRef {
		[XmlAttribute(AttributeName="datatypeId")]
		public string DatatypeId { get; set; }
	}
	
	/// <summary>
	/// The bounds are text. A range with lowerValue "0" and upperValue "100" must be parsed before
	/// any numeric comparison, because an ordinal string comparison puts "9" after "100".
	/// </summary>
	[XmlRoot(ElementName="ValueRange", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class ValueRange {
		[XmlElement(ElementName="Name", Namespace="http://www.io-link.com/IODD/2010/10")]
		public Name Name { get; set; }
		[XmlAttribute(AttributeName="lowerValue")]
		public string LowerValue { get; set; }
		[XmlAttribute(AttributeName="upperValue")]
		public string UpperValue { get; set; }
	}
	
	/// <summary>
	/// Holds two independent lists of sibling elements: standard variable references and
	/// device-specific Variable definitions. Each repeated element becomes an item of its own list
	/// in the order it was read.
	/// </summary>
	[XmlRoot(ElementName="VariableCollection", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class VariableCollection {
		[XmlElement(ElementName="StdVariableRef" , Namespace="http://www.io-link.com/IODD/2010/10")]
		public List<StdVariableRef> StdVariableRef { get; set; }
		[XmlElement(ElementName="Variable" , Namespace="http://www.io-link.com/IODD/2010/10")]
		public List<Variable> Variable { get; set; }
	}
	
	/// <summary>
	/// Three strings that tie a ProcessData entry to a variable id, a subindex and a value. Nothing
	/// here evaluates or compares them.
	/// </summary>
	[XmlRoot(ElementName="Condition", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class Condition {
		[XmlAttribute(AttributeName="variableId")]
		public string VariableId { get; set; }
		[XmlAttribute(AttributeName="value")]
		public string Value { get; set; }
		[XmlAttribute(AttributeName="subindex")]
		public string Subindex { get; set; }
	}
	
	/// <summary>
	/// Input process data description. bitLength is text such as "16" and must be parsed before it
	/// can serve as a size.
	/// </summary>
	[XmlRoot(ElementName="ProcessDataIn", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class ProcessDataIn {
		[XmlElement(ElementName="Datatype", Namespace="http://www.io-link.com/IODD/2010/10")]
		public Datatype Datatype { get; set; }
		[XmlElement(ElementName="Name", Namespace="http://www.io-link.com/IODD/2010/10")]
		public Name Name { get; set; }
		[XmlAttribute(AttributeName="id")]
		public string Id { get; set; }
		[XmlAttribute(AttributeName="bitLength")]
		public string BitLength { get; set; }
	}
	
	/// <summary>
	/// Same shape as ProcessDataIn but a separate type. Each property therefore binds only to its
	/// own element name: ProcessDataIn or ProcessDataOut.
	/// </summary>
	[XmlRoot(ElementName="ProcessDataOut", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class ProcessDataOut {
		[XmlElement(ElementName="Datatype", Namespace="http://www.io-link.com/IODD/2010/10")]
		public Datatype Datatype { get; set; }
		[XmlElement(ElementName="Name", Namespace="http://www.io-link.com/IODD/2010/10")]
		public Name Name { get; set; }
		[XmlAttribute(AttributeName="id")]
		public string Id { get; set; }
		[XmlAttribute(AttributeName="bitLength")]
		public string BitLength { get; set; }
	}
	
	/// <summary>
	/// One process data entry that holds a single Condition, a single ProcessDataIn and a single
	/// ProcessDataOut. Each of these is null when its element is absent.
	/// </summary>
	[XmlRoot(ElementName="ProcessData", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class ProcessData {
		[XmlElement(ElementName="Condition", Namespace="http://www.io-link.com/IODD/2010/10")]
		public Condition Condition { get; set; }
		[XmlElement(ElementName="ProcessDataIn", Namespace="http://www.io-link.com/IODD/2010/10")]
		public ProcessDataIn ProcessDataIn { get; set; }
		[XmlElement(ElementName="ProcessDataOut", Namespace="http://www.io-link.com/IODD/2010/10")]
		public ProcessDataOut ProcessDataOut { get; set; }
		[XmlAttribute(AttributeName="id")]
		public string Id { get; set; }
	}
	
	/// <summary>
	/// Repeated ProcessData elements become list items in document order, with no wrapper between
	/// the collection element and the items.
	/// </summary>
	[XmlRoot(ElementName="ProcessDataCollection", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class ProcessDataCollection {
		[XmlElement(ElementName="ProcessData" , Namespace="http://www.io-link.com/IODD/2010/10")]
		public List<ProcessData> ProcessData { get; set; }
	}
	
	/// <summary>
	/// The code and additionalCode values are the raw attribute text. Any numeric meaning has to be
	/// parsed by callers.
	/// </summary>
	[XmlRoot(ElementName="StdErrorTypeRef", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class StdErrorTypeRef {
		[XmlAttribute(AttributeName="code")]
		public string Code { get; set; }
		[XmlAttribute(AttributeName="additionalCode")]
		public string AdditionalCode { get; set; }
	}
	
	[XmlRoot(ElementName="ErrorTypeCollection", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class ErrorTypeCollection {
		[XmlElement(ElementName="StdErrorTypeRef" , Namespace="http://www.io-link.com/IODD/2010/10")]
		public List<StdErrorTypeRef> StdErrorTypeRef { get; set; }
	}
	
	/// <summary>
	/// Carries only a code, whereas Event adds a Name and a type. EventCollection keeps the two
	/// kinds in separate lists.
	/// </summary>
	[XmlRoot(ElementName="StdEventRef", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class StdEventRef {
		[XmlAttribute(AttributeName="code")]
		public string Code { get; set; }
	}
	
	/// <summary>
	/// A device-specific event whose code and type are strings, with an optional Name child.
	/// </summary>
	[XmlRoot(ElementName="Event", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class Event {
		[XmlElement(ElementName="Name", Namespace="http://www.io-link.com/IODD/2010/10")]
		public Name Name { get; set; }
		[XmlAttribute(AttributeName="code")]
		public string Code { get; set; }
		[XmlAttribute(AttributeName="type")]
		public string Type { get; set; }
	}
	
	/// <summary>
	/// StdEventRef and Event elements are collected into separate lists, so document order is
	/// preserved within each kind but not across the two kinds.
	/// </summary>
	[XmlRoot(ElementName="EventCollection", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class EventCollection {
		[XmlElement(ElementName="StdEventRef" , Namespace="http://www.io-link.com/IODD/2010/10")]
		public List<StdEventRef> StdEventRef { get; set; }
		[XmlElement(ElementName="Event" , Namespace="http://www.io-link.com/IODD/2010/10")]
		public List<Event> Event { get; set; }
	}
	
	/// <summary>
	/// A menu entry that refers to a variable by variableId, with an optional unitCode. Button is a
	/// single element property, so one VariableRef models at most one button.
	/// </summary>
	[XmlRoot(ElementName="VariableRef", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class VariableRef {
		[XmlAttribute(AttributeName="variableId")]
		public string VariableId { get; set; }
		[XmlElement(ElementName="Button", Namespace="http://www.io-link.com/IODD/2010/10")]
		public Button Button { get; set; }
		[XmlAttribute(AttributeName="unitCode")]
		public string UnitCode { get; set; }
	}
	
	/// <summary>
	/// A menu identified by id. VariableRef may repeat and is therefore a list, while RecordItemRef
	/// is modeled as one optional element.
	/// </summary>
	[XmlRoot(ElementName="Menu", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class Menu {
		[XmlElement(ElementName="Name", Namespace="http://www.io-link.com/IODD/2010/10")]
		public Name Name { get; set; }
		[XmlElement(ElementName="VariableRef" , Namespace="http://www.io-link.com/IODD/2010/10")]
		public List<VariableRef> VariableRef { get; set; }
		[XmlAttribute(AttributeName="id")]
		public string Id { get; set; }
		[XmlElement(ElementName="RecordItemRef", Namespace="http://www.io-link.com/IODD/2010/10")]
		public RecordItemRef RecordItemRef { get; set; }
	}
	
	/// <summary>
	/// Pairs a buttonValue string with an optional Description child.
	/// </summary>
	[XmlRoot(ElementName="Button", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class Button {
		[XmlElement(ElementName="Description", Namespace="http://www.io-link.com/IODD/2010/10")]
		public Description Description { get; set; }
		[XmlAttribute(AttributeName="buttonValue")]
		public string ButtonValue { get; set; }
	}
	
	/// <summary>
	/// Refers to one subindex of a variable by variableId and subindex, both kept as strings and
	/// not resolved here.
	/// </summary>
	[XmlRoot(ElementName="RecordItemRef", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class RecordItemRef {
		[XmlAttribute(AttributeName="variableId")]
		public string VariableId { get; set; }
		[XmlAttribute(AttributeName="subindex")]
		public string Subindex { get; set; }
	}
	
	/// <summary>
	/// Each Menu element becomes one list item. Menus are looked up by Id only by scanning this
	/// list, since no index is built.
	/// </summary>
	[XmlRoot(ElementName="MenuCollection", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class MenuCollection {
		[XmlElement(ElementName="Menu" , Namespace="http://www.io-link.com/IODD/2010/10")]
		public List<Menu> Menu { get; set; }
	}
	
	/// <summary>
	/// IdentificationMenu, ParameterMenu and DiagnosisMenu each hold only a menuId string. They are
	/// separate types so that the serializer can tell the three element names apart.
	/// </summary>
	[XmlRoot(ElementName="IdentificationMenu", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class IdentificationMenu {
		[XmlAttribute(AttributeName="menuId")]
		public string MenuId { get; set; }
	}
	
	[XmlRoot(ElementName="ParameterMenu", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class ParameterMenu {
		[XmlAttribute(AttributeName="menuId")]
		public string MenuId { get; set; }
	}
	
	[XmlRoot(ElementName="DiagnosisMenu", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class DiagnosisMenu {
		[XmlAttribute(AttributeName="menuId")]
		public string MenuId { get; set; }
	}
	
	/// <summary>
	/// The observer, maintenance and specialist role menu sets share one shape but are distinct
	/// types, each bound to its own element name under UserInterface. Nothing here links their
	/// menuId values to a Menu in MenuCollection.
	/// </summary>
	[XmlRoot(ElementName="ObserverRoleMenuSet", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class ObserverRoleMenuSet {
		[XmlElement(ElementName="IdentificationMenu", Namespace="http://www.io-link.com/IODD/2010/10")]
		public IdentificationMenu IdentificationMenu { get; set; }
		[XmlElement(ElementName="ParameterMenu", Namespace="http://www.io-link.com/IODD/2010/10")]
		public ParameterMenu ParameterMenu { get; set; }
		[XmlElement(ElementName="DiagnosisMenu", Namespace="http://www.io-link.com/IODD/2010/10")]
		public DiagnosisMenu DiagnosisMenu { get; set; }
	}
	
	[XmlRoot(ElementName="MaintenanceRoleMenuSet", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class MaintenanceRoleMenuSet {
		[XmlElement(ElementName="IdentificationMenu", Namespace="http://www.io-link.com/IODD/2010/10")]
		public IdentificationMenu IdentificationMenu { get; set; }
		[XmlElement(ElementName="ParameterMenu", Namespace="http://www.io-link.com/IODD/2010/10")]
		public ParameterMenu ParameterMenu { get; set; }
		[XmlElement(ElementName="DiagnosisMenu", Namespace="http://www.io-link.com/IODD/2010/10")]
		public DiagnosisMenu DiagnosisMenu { get; set; }
	}
	
	[XmlRoot(ElementName="SpecialistRoleMenuSet", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class SpecialistRoleMenuSet {
		[XmlElement(ElementName="IdentificationMenu", Namespace="http://www.io-link.com/IODD/2010/10")]
		public IdentificationMenu IdentificationMenu { get; set; }
		[XmlElement(ElementName="ParameterMenu", Namespace="http://www.io-link.com/IODD/2010/10")]
		public ParameterMenu ParameterMenu { get; set; }
		[XmlElement(ElementName="DiagnosisMenu", Namespace="http://www.io-link.com/IODD/2010/10")]
		public DiagnosisMenu DiagnosisMenu { get; set; }
	}
	
	/// <summary>
	/// Combines the menu definitions with the three role menu sets. Any of the four can be null
	/// when its element is missing.
	/// </summary>
	[XmlRoot(ElementName="UserInterface", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class UserInterface {
		[XmlElement(ElementName="MenuCollection", Namespace="http://www.io-link.com/IODD/2010/10")]
		public MenuCollection MenuCollection { get; set; }
		[XmlElement(ElementName="ObserverRoleMenuSet", Namespace="http://www.io-link.com/IODD/2010/10")]
		public ObserverRoleMenuSet ObserverRoleMenuSet { get; set; }
		[XmlElement(ElementName="MaintenanceRoleMenuSet", Namespace="http://www.io-link.com/IODD/2010/10")]
		public MaintenanceRoleMenuSet MaintenanceRoleMenuSet { get; set; }
		[XmlElement(ElementName="SpecialistRoleMenuSet", Namespace="http://www.io-link.com/IODD/2010/10")]
		public SpecialistRoleMenuSet SpecialistRoleMenuSet { get; set; }
	}
	
	/// <summary>
	/// Groups the device's functional description. An absent collection element leaves its property
	/// null, so code that walks into VariableCollection or ProcessDataCollection should test for
	/// null first.
	/// </summary>
	[XmlRoot(ElementName="DeviceFunction", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class DeviceFunction {
		[XmlElement(ElementName="Features", Namespace="http://www.io-link.com/IODD/2010/10")]
		public Features Features { get; set; }
		[XmlElement(ElementName="DatatypeCollection", Namespace="http://www.io-link.com/IODD/2010/10")]
		public DatatypeCollection DatatypeCollection { get; set; }
		[XmlElement(ElementName="VariableCollection", Namespace="http://www.io-link.com/IODD/2010/10")]
		public VariableCollection VariableCollection { get; set; }
		[XmlElement(ElementName="ProcessDataCollection", Namespace="http://www.io-link.com/IODD/2010/10")]
		public ProcessDataCollection ProcessDataCollection { get; set; }
		[XmlElement(ElementName="ErrorTypeCollection", Namespace="http://www.io-link.com/IODD/2010/10")]
		public ErrorTypeCollection ErrorTypeCollection { get; set; }
		[XmlElement(ElementName="EventCollection", Namespace="http://www.io-link.com/IODD/2010/10")]
		public EventCollection EventCollection { get; set; }
		[XmlElement(ElementName="UserInterface", Namespace="http://www.io-link.com/IODD/2010/10")]
		public UserInterface UserInterface { get; set; }
	}
	
	/// <summary>
	/// Top of the device profile: identity on one side and function on the other. Either one is
	/// null if its element is absent.
	/// </summary>
	[XmlRoot(ElementName="ProfileBody", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class ProfileBody {
		[XmlElement(ElementName="DeviceIdentity", Namespace="http://www.io-link.com/IODD/2010/10")]
		public DeviceIdentity DeviceIdentity { get; set; }
		[XmlElement(ElementName="DeviceFunction", Namespace="http://www.io-link.com/IODD/2010/10")]
		public DeviceFunction DeviceFunction { get; set; }
	}
	
	/// <summary>
	/// Identifies a product by productId as plain text.
	/// </summary>
	[XmlRoot(ElementName="ProductRef", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class ProductRef {
		[XmlAttribute(AttributeName="productId")]
		public string ProductId { get; set; }
	}
	
	/// <summary>
	/// The only wire modeled as an object, with color and function attributes.
	/// </summary>
	[XmlRoot(ElementName="Wire2", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class Wire2 {
		[XmlAttribute(AttributeName="color")]
		public string Color { get; set; }
		[XmlAttribute(AttributeName="function")]
		public string Function { get; set; }
	}
	
	[XmlRoot(ElementName="Connection", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class Connection {
		[XmlElement(ElementName="ProductRef", Namespace="http://www.io-link.com/IODD/2010/10")]
		public ProductRef ProductRef { get; set; }
		/// <summary>
		/// Wire1, Wire3 and Wire4 are plain strings, so the serializer keeps only their text
		/// content. Any attributes on those elements are not bound to a property.
		/// </summary>
		[XmlElement(ElementName="Wire1", Namespace="http://www.io-link.com/IODD/2010/10")]
		public string Wire1 { get; set; }
		[XmlElement(ElementName="Wire2", Namespace="http://www.io-link.com/IODD/2010/10")]
		public Wire2 Wire2 { get; set; }
		[XmlElement(ElementName="Wire3", Namespace="http://www.io-link.com/IODD/2010/10")]
		public string Wire3 { get; set; }
		[XmlElement(ElementName="Wire4", Namespace="http://www.io-link.com/IODD/2010/10")]
		public string Wire4 { get; set; }
		/// <summary>
		/// Declared as the type attribute in the XML Schema instance namespace, that is xsi:type,
		/// and kept as a string.
		/// </summary>
		[XmlAttribute(AttributeName="type", Namespace="http://www.w3.org/2001/XMLSchema-instance")]
		public string Type { get; set; }
	}
	
	/// <summary>
	/// bitrate, minCycleTime, sioSupported and mSequenceCapability arrive as raw strings. No units
	/// or formats are interpreted here.
	/// </summary>
	[XmlRoot(ElementName="PhysicalLayer", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class PhysicalLayer {
		[XmlElement(ElementName="Connection", Namespace="http://www.io-link.com/IODD/2010/10")]
		public Connection Connection { get; set; }
		[XmlAttribute(AttributeName="bitrate")]
		public string Bitrate { get; set; }
		[XmlAttribute(AttributeName="minCycleTime")]
		public string MinCycleTime { get; set; }
		[XmlAttribute(AttributeName="sioSupported")]
		public string SioSupported { get; set; }
		[XmlAttribute(AttributeName="mSequenceCapability")]
		public string MSequenceCapability { get; set; }
	}
	
	[XmlRoot(ElementName="TransportLayers", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class TransportLayers {
		[XmlElement(ElementName="PhysicalLayer", Namespace="http://www.io-link.com/IODD/2010/10")]
		public PhysicalLayer PhysicalLayer { get; set; }
	}
	
	/// <summary>
	/// Config1, Config2 and Config3 share the same index and testValue pair but are separate types,
	/// because each maps to a differently named element under Test.
	/// </summary>
	[XmlRoot(ElementName="Config1", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class Config1 {
		[XmlAttribute(AttributeName="index")]
		public string Index { get; set; }
		[XmlAttribute(AttributeName="testValue")]
		public string TestValue { get; set; }
	}
	
	[XmlRoot(ElementName="Config2", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class Config2 {
		[XmlAttribute(AttributeName="index")]
		public string Index { get; set; }
		[XmlAttribute(AttributeName="testValue")]
		public string TestValue { get; set; }
	}
	
	[XmlRoot(ElementName="Config3", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class Config3 {
		[XmlAttribute(AttributeName="index")]
		public string Index { get; set; }
		[XmlAttribute(AttributeName="testValue")]
		public string TestValue { get; set; }
	}
	
	/// <summary>
	/// An appearValue and a disappearValue, both kept as text.
	/// </summary>
	[XmlRoot(ElementName="EventTrigger", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class EventTrigger {
		[XmlAttribute(AttributeName="appearValue")]
		public string AppearValue { get; set; }
		[XmlAttribute(AttributeName="disappearValue")]
		public string DisappearValue { get; set; }
	}
	
	/// <summary>
	/// Unlike the other Config types, this one carries a repeatable list of EventTrigger children
	/// alongside its index.
	/// </summary>
	[XmlRoot(ElementName="Config7", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class Config7 {
		[XmlElement(ElementName="EventTrigger" , Namespace="http://www.io-link.com/IODD/2010/10")]
		public List<EventTrigger> EventTrigger { get; set; }
		[XmlAttribute(AttributeName="index")]
		public string Index { get; set; }
	}
	
	[XmlRoot(ElementName="Test", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class Test {
		[XmlElement(ElementName="Config1", Namespace="http://www.io-link.com/IODD/2010/10")]
		public Config1 Config1 { get; set; }
		[XmlElement(ElementName="Config2", Namespace="http://www.io-link.com/IODD/2010/10")]
		public Config2 Config2 { get; set; }
		[XmlElement(ElementName="Config3", Namespace="http://www.io-link.com/IODD/2010/10")]
		public Config3 Config3 { get; set; }
		[XmlElement(ElementName="Config7", Namespace="http://www.io-link.com/IODD/2010/10")]
		public Config7 Config7 { get; set; }
	}
	
	/// <summary>
	/// Holds transport layer and test settings, together with an xsi:type string and the
	/// iolinkRevision attribute exactly as written.
	/// </summary>
	[XmlRoot(ElementName="CommNetworkProfile", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class CommNetworkProfile {
		[XmlElement(ElementName="TransportLayers", Namespace="http://www.io-link.com/IODD/2010/10")]
		public TransportLayers TransportLayers { get; set; }
		[XmlElement(ElementName="Test", Namespace="http://www.io-link.com/IODD/2010/10")]
		public Test Test { get; set; }
		[XmlAttribute(AttributeName="type", Namespace="http://www.w3.org/2001/XMLSchema-instance")]
		public string Type { get; set; }
		[XmlAttribute(AttributeName="iolinkRevision")]
		public string IolinkRevision { get; set; }
	}
	
	/// <summary>
	/// An id and value pair. Value is read from the value attribute, not from element content.
	/// </summary>
	[XmlRoot(ElementName="Text", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class Text {
		[XmlAttribute(AttributeName="id")]
		public string Id { get; set; }
		[XmlAttribute(AttributeName="value")]
		public string Value { get; set; }
	}
	
	/// <summary>
	/// Lang binds to xml:lang because the attribute is declared in the reserved XML namespace.
	/// </summary>
	[XmlRoot(ElementName="PrimaryLanguage", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class PrimaryLanguage {
		/// <summary>
		/// Finding a text by Id means scanning this list. Duplicate ids are all kept, so the first
		/// match is not necessarily the only one.
		/// </summary>
		[XmlElement(ElementName="Text" , Namespace="http://www.io-link.com/IODD/2010/10")]
		public List<Text> Text { get; set; }
		[XmlAttribute(AttributeName="lang", Namespace="http://www.w3.org/XML/1998/namespace")]
		public string Lang { get; set; }
	}
	
	/// <summary>
	/// Holds only the primary language block of texts.
	/// </summary>
	[XmlRoot(ElementName="ExternalTextCollection", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class ExternalTextCollection {
		[XmlElement(ElementName="PrimaryLanguage", Namespace="http://www.io-link.com/IODD/2010/10")]
		public PrimaryLanguage PrimaryLanguage { get; set; }
	}
	
	/// <summary>
	/// The checker's name and version attributes, kept as strings.
	/// </summary>
	[XmlRoot(ElementName="Checker", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class Checker {
		[XmlAttribute(AttributeName="name")]
		public string Name { get; set; }
		[XmlAttribute(AttributeName="version")]
		public string Version { get; set; }
	}
	
	/// <summary>
	/// Stores the crc attribute as text next to the Checker details. Nothing here recomputes or
	/// compares the crc.
	/// </summary>
	[XmlRoot(ElementName="Stamp", Namespace="http://www.io-link.com/IODD/2010/10")]
	public class Stamp {
		[XmlElement(ElementName="Checker", Namespace="http://www.io-link.com/IODD/2010/10")]
		public Checker Checker { get; set; }
		[XmlAttribute(AttributeName="crc")]
		public string Crc { get; set; }
	}		
}
