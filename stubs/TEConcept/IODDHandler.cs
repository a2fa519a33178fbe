// Stand-in for the TEConcept IO-Link IODD interpreter (TEConcept.IOLink.*): only the members that
// 003 and 017 call, written from those callers. This file: reading the standard definition files
// and a device's IODD XML file into an IOLinkDeviceDescription_t.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TEConcept.IOLink.IODD.Datatypes;
using TEConcept.IOLink.IODD.Parameters;
using TEConcept.IOLink.IODD.Types;

namespace TEConcept.IOLink.IODD
{
    public static class IODDHandler_t
    {
        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        /// <summary>The variables and texts of one standard definitions file.</summary>
        private class StandardDefinitions
        {
            public Dictionary<string, XElement> Variables = new Dictionary<string, XElement>();
            public ExternalTextCollection_t Texts;
        }

        private static StandardDefinitions standard11;
        private static StandardDefinitions standard101;
        private static Dictionary<int, string> units;
        private static string standardError = "The standard definitions are not loaded.";
        private static IOLinkDeviceDescription_t current;

        public static bool IsStandardDefinitionsLoaded()
        {
            return standard11 != null && standard101 != null && units != null;
        }

        /// <summary>Reads the standard definitions of IODD 1.1 and 1.0.1 and the standard unit
        /// definitions. Returns false (and IsStandardDefinitionsLoaded stays false) when one of them
        /// cannot be read.</summary>
        public static bool ParseStandardDefinition(string standardDefinitions11, string standardDefinitions101, string unitDefinitions)
        {
            try
            {
                StandardDefinitions definitions11 = ReadStandardDefinitions(LocalPath(standardDefinitions11));
                StandardDefinitions definitions101 = ReadStandardDefinitions(LocalPath(standardDefinitions101));
                Dictionary<int, string> unitTable = new Dictionary<int, string>();
                XDocument unitDocument = XDocument.Load(LocalPath(unitDefinitions));
                foreach (XElement unit in Children(unitDocument.Root, "UnitCollection", "Unit"))
                    unitTable[ToInt(Attr(unit, "code"))] = Attr(unit, "abbr") ?? string.Empty;
                standard11 = definitions11;
                standard101 = definitions101;
                units = unitTable;
                return true;
            }
            catch (Exception exception)
            {
                standardError = "The standard definitions could not be read: " + exception.Message;
                return false;
            }
        }

        /// <summary>Reads a device's IODD file. On success error is empty; otherwise it says what
        /// went wrong and null is returned.</summary>
        public static IOLinkDeviceDescription_t Parse(string fileName, out string error)
        {
            error = string.Empty;
            if (!IsStandardDefinitionsLoaded())
            {
                error = standardError;
                return null;
            }
            try
            {
                XDocument document = XDocument.Load(LocalPath(fileName));
                if (document.Root == null || document.Root.Name.LocalName != "IODevice")
                {
                    error = string.Format("{0} is not an IODD file (no IODevice element).", fileName);
                    return null;
                }
                IOLinkDeviceDescription_t description = new ParserRun(document.Root).Read();
                current = description;
                IOLinkDeviceDescriptionBase_t.ExternalTextCollection = description.Texts;
                return description;
            }
            catch (Exception exception)
            {
                error = string.Format("The IODD file {0} could not be read: {1}", fileName, exception.Message);
                return null;
            }
        }

        /// <summary>Switches the texts of the description parsed last to another language and
        /// returns it; null (with errorMessage) when that description has no such language.</summary>
        public static IOLinkDeviceDescription_t SetNewLanguage(Languages language, out string errorMessage)
        {
            errorMessage = string.Empty;
            if (current == null)
            {
                errorMessage = "No IODD file has been read.";
                return null;
            }
            if (current.Texts.Find(language) == null)
            {
                errorMessage = string.Format("The IODD has no texts in the language {0}.", language.ToString().ToLowerInvariant());
                return null;
            }
            current.Texts.CurrentLanguage = language;
            return current;
        }

        /// <summary>Callers build paths with '\'; on Mono under Linux that is no separator.</summary>
        private static string LocalPath(string path)
        {
            if (Path.DirectorySeparatorChar != '\\' && !File.Exists(path) && path.Contains("\\"))
                return path.Replace('\\', Path.DirectorySeparatorChar);
            return path;
        }

        private static StandardDefinitions ReadStandardDefinitions(string fileName)
        {
            XElement root = XDocument.Load(fileName).Root;
            StandardDefinitions definitions = new StandardDefinitions();
            foreach (XElement variable in Children(root, "VariableCollection", "Variable"))
                definitions.Variables[Attr(variable, "id")] = variable;
            definitions.Texts = ReadTexts(Child(root, "ExternalTextCollection"), null);
            return definitions;
        }

        private static ExternalTextCollection_t ReadTexts(XElement collection, ExternalTextCollection_t fallback)
        {
            ExternalTextCollection_t texts = new ExternalTextCollection_t();
            texts.Fallback = fallback;
            texts.Languages.Clear();
            if (collection == null)
            {
                texts.Languages.Add(texts.PrimaryLanguage);
                return texts;
            }
            foreach (XElement element in collection.Elements())
            {
                bool primary = element.Name.LocalName == "PrimaryLanguage";
                if (!primary && element.Name.LocalName != "Language")
                    continue;
                Languages code;
                if (!ExternalTextCollection_t.TryGetLanguage((string)element.Attribute(XNamespace.Xml + "lang"), out code))
                    continue;
                Language_t language = texts.Find(code);
                if (language == null)
                {
                    language = new Language_t(code);
                    if (primary)
                        texts.Languages.Insert(0, language);
                    else
                        texts.Languages.Add(language);
                }
                if (primary)
                {
                    texts.PrimaryLanguage = language;
                    texts.CurrentLanguage = code;
                }
                foreach (XElement text in element.Elements().Where(e => e.Name.LocalName == "Text"))
                    language.Texts[Attr(text, "id")] = Attr(text, "value") ?? string.Empty;
            }
            if (texts.Languages.Count == 0)
                texts.Languages.Add(texts.PrimaryLanguage);
            return texts;
        }

        private static XElement Child(XElement parent, string localName)
        {
            return parent == null ? null : parent.Elements().FirstOrDefault(e => e.Name.LocalName == localName);
        }

        /// <summary>The elements named localName inside the child collection of parent.</summary>
        private static IEnumerable<XElement> Children(XElement parent, string collection, string localName)
        {
            XElement list = Child(parent, collection);
            return list == null ? Enumerable.Empty<XElement>() : list.Elements().Where(e => e.Name.LocalName == localName);
        }

        private static string Attr(XElement element, string name)
        {
            if (element == null)
                return null;
            XAttribute attribute = element.Attribute(name);
            return attribute == null ? null : attribute.Value;
        }

        private static int ToInt(string text, int defaultValue = 0)
        {
            int value;
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        private static double ToDouble(string text, double defaultValue)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        private static bool ToBool(string text, bool defaultValue)
        {
            return text == null ? defaultValue : (text == "true" || text == "1");
        }

        private static Access ToAccess(string text)
        {
            switch (text)
            {
                case "wo": return Access.wo;
                case "rw": return Access.rw;
                default: return Access.ro;
            }
        }

        /// <summary>The reading of one IODD file.</summary>
        private class ParserRun
        {
            private readonly XElement root;
            private readonly XElement profileBody;
            private readonly XElement deviceFunction;
            private readonly StandardDefinitions standard;
            private readonly IOLinkDeviceDescription_t description = new IOLinkDeviceDescription_t();
            private readonly Dictionary<string, XElement> datatypes = new Dictionary<string, XElement>();
            private readonly Dictionary<string, Variable_t> variables = new Dictionary<string, Variable_t>();
            private readonly Dictionary<string, Menu_t> menus = new Dictionary<string, Menu_t>();
            private readonly List<KeyValuePair<Variable_t, bool>> unionVariables = new List<KeyValuePair<Variable_t, bool>>();
            private ExternalTextCollection_t texts;

            public ParserRun(XElement root)
            {
                this.root = root;
                profileBody = Child(root, "ProfileBody");
                deviceFunction = Child(profileBody, "DeviceFunction");
                if (deviceFunction == null)
                    throw new FormatException("ProfileBody/DeviceFunction is missing.");
                // IODD 1.0.1 files use the 1.0.1 standard definitions, all others those of 1.1.
                string revision = (string)Child(Child(root, "ProfileHeader"), "ProfileRevision") ?? string.Empty;
                standard = revision.StartsWith("1.0") || root.Name.NamespaceName.Contains("2009") ? standard101 : standard11;
            }

            private TextRef_t Text(XElement parent, string localName)
            {
                XElement element = Child(parent, localName);
                return new TextRef_t(Attr(element, "textId"), texts);
            }

            public IOLinkDeviceDescription_t Read()
            {
                texts = ReadTexts(Child(root, "ExternalTextCollection"), standard.Texts);
                description.Texts = texts;

                foreach (XElement datatype in Children(deviceFunction, "DatatypeCollection", "Datatype"))
                    datatypes[Attr(datatype, "id")] = datatype;

                ReadIdentity();
                ReadVariables();
                ReadProcessData();
                ResolveUnionVariables();
                ReadEvents();
                ReadUserInterface();
                description.Connect();
                return description;
            }

            private void ReadIdentity()
            {
                XElement identity = Child(profileBody, "DeviceIdentity");
                if (identity == null)
                    throw new FormatException("ProfileBody/DeviceIdentity is missing.");
                DeviceBasicInfo_t info = description.DeviceBasicInfo;
                info.VendorId = (ushort)ToInt(Attr(identity, "vendorId"));
                info.VendorName = Attr(identity, "vendorName") ?? string.Empty;
                info.DeviceId = (uint)ToInt(Attr(identity, "deviceId"));
                info.VendorText = Text(identity, "VendorText");
                info.VendorUrl = Text(identity, "VendorUrl");
                info.DeviceName = Text(identity, "DeviceName");
                info.DeviceFamily = Text(identity, "DeviceFamily");
                info.VendorLogo = Attr(Child(identity, "VendorLogo"), "name") ?? string.Empty;
                foreach (XElement variantElement in Children(identity, "DeviceVariantCollection", "DeviceVariant"))
                {
                    DeviceVariant_t variant = new DeviceVariant_t();
                    variant.ProductId = Attr(variantElement, "productId") ?? string.Empty;
                    variant.DeviceIcon = Attr(variantElement, "deviceIcon") ?? string.Empty;
                    variant.DeviceSymbol = Attr(variantElement, "deviceSymbol") ?? string.Empty;
                    variant.Name = Text(variantElement, "Name");
                    variant.Description = Text(variantElement, "Description");
                    info.DeviceVariantCollection.DeviceVariants.Add(variant);
                }

                XElement profile = Child(root, "CommNetworkProfile");
                // Bit 0 of the M-sequence capability says whether the device supports ISDU.
                XElement physicalLayer = Child(Child(profile, "TransportLayers"), "PhysicalLayer");
                info.IsduSupported = (ToInt(Attr(physicalLayer, "mSequenceCapability")) & 1) != 0;
            }

            private void ReadVariables()
            {
                XElement collection = Child(deviceFunction, "VariableCollection");
                if (collection == null)
                    return;
                foreach (XElement element in collection.Elements())
                {
                    Variable_t variable;
                    if (element.Name.LocalName == "StdVariableRef")
                        variable = ReadStdVariable(element);
                    else if (element.Name.LocalName == "Variable")
                        variable = ReadVariable(element, element);
                    else
                        continue;
                    variables[variable.Id] = variable;
                    description.Variables.Add(variable);
                }
            }

            /// <summary>A standard variable: its definition comes from the standard definitions; the
            /// reference may give a default value, pick standard single values and add its own.</summary>
            private Variable_t ReadStdVariable(XElement reference)
            {
                string id = Attr(reference, "id");
                XElement definition;
                if (!standard.Variables.TryGetValue(id, out definition))
                    throw new FormatException(string.Format("The standard variable {0} is not in the standard definitions.", id));
                Variable_t variable = ReadVariable(definition, reference);
                SimpleDatatype_t datatype = variable.Datatype as SimpleDatatype_t;
                if (datatype != null)
                {
                    List<string> picked = reference.Elements().Where(e => e.Name.LocalName == "StdSingleValueRef").Select(e => Attr(e, "value")).ToList();
                    if (picked.Count > 0)
                        datatype.SingleValues.RemoveAll(s => !picked.Contains(s.Value));
                    foreach (XElement single in reference.Elements().Where(e => e.Name.LocalName == "SingleValue"))
                        datatype.SingleValues.Add(ReadSingleValue(single, datatype));
                }
                return variable;
            }

            private Variable_t ReadVariable(XElement definition, XElement reference)
            {
                Variable_t variable = new Variable_t();
                variable.Id = Attr(definition, "id");
                variable.Index = (ushort)ToInt(Attr(definition, "index"));
                variable.AccessRights = ToAccess(Attr(definition, "accessRights"));
                variable.Name = Text(definition, "Name");
                variable.Description = Text(definition, "Description");
                variable.DefaultValue = Attr(reference, "defaultValue") ?? Attr(definition, "defaultValue");
                // A variable of ProcessDataInUnionT/ProcessDataOutUnionT (index 40/41) holds a copy
                // of the process data; it gets the process data's datatype once that is read.
                string type = TypeOf(Child(definition, "Datatype"));
                if (type == "ProcessDataInUnionT" || type == "ProcessDataOutUnionT")
                {
                    unionVariables.Add(new KeyValuePair<Variable_t, bool>(variable, type == "ProcessDataInUnionT"));
                    return variable;
                }
                variable.Datatype = ReadDatatype(definition);
                variable.CreateValues();
                if (variable.DefaultValue != null && !variable.IsComplex)
                {
                    object value = variable.Values[0].Datatype.ParseDefinition(variable.DefaultValue);
                    if (value != null)
                        variable.Values[0].Value = value;
                }
                return variable;
            }

            /// <summary>The Datatype (or DatatypeRef) of a variable or process data element.</summary>
            private Datatype_t ReadDatatype(XElement owner)
            {
                XElement element = Child(owner, "Datatype");
                if (element == null)
                {
                    string id = Attr(Child(owner, "DatatypeRef"), "datatypeId");
                    if (id == null || !datatypes.TryGetValue(id, out element))
                        throw new FormatException(string.Format("{0} {1} has no datatype.", owner.Name.LocalName, Attr(owner, "id")));
                }
                return ReadDatatypeElement(element);
            }

            private Datatype_t ReadDatatypeElement(XElement element)
            {
                string type = TypeOf(element);
                if (type == "RecordT")
                {
                    RecordT_t record = new RecordT_t(ToInt(Attr(element, "bitLength")), ToBool(Attr(element, "subindexAccessSupported"), true));
                    foreach (XElement itemElement in element.Elements().Where(e => e.Name.LocalName == "RecordItem"))
                    {
                        RecordItem_t item = new RecordItem_t();
                        item.Subindex = (byte)ToInt(Attr(itemElement, "subindex"));
                        item.BitOffset = ToInt(Attr(itemElement, "bitOffset"));
                        item.Datatype = ReadSimple(itemElement);
                        item.Name = Text(itemElement, "Name");
                        item.Description = Text(itemElement, "Description");
                        record.Items.Add(item);
                    }
                    return record;
                }
                if (type == "ArrayT")
                    return new ArrayT_t(ToInt(Attr(element, "count")), ReadSimple(element), ToBool(Attr(element, "subindexAccessSupported"), true));
                return ReadSimpleElement(element);
            }

            /// <summary>The SimpleDatatype (or DatatypeRef) of a record item or array.</summary>
            private SimpleDatatype_t ReadSimple(XElement owner)
            {
                XElement element = Child(owner, "SimpleDatatype");
                if (element == null)
                {
                    string id = Attr(Child(owner, "DatatypeRef"), "datatypeId");
                    if (id == null || !datatypes.TryGetValue(id, out element))
                        throw new FormatException(string.Format("{0} has no simple datatype.", owner.Name.LocalName));
                }
                return ReadSimpleElement(element);
            }

            private void ResolveUnionVariables()
            {
                foreach (KeyValuePair<Variable_t, bool> union in unionVariables)
                {
                    ProcessDataInOut_t block = description.ProcessDataCollection.GetActive(union.Value);
                    if (block == null)
                        throw new FormatException(string.Format("{0} refers to process data the IODD does not have.", union.Key.Id));
                    union.Key.Datatype = block.Datatype;
                    union.Key.CreateValues();
                }
            }

            private static string TypeOf(XElement element)
            {
                if (element == null)
                    return string.Empty;
                string type = (string)element.Attribute(Xsi + "type") ?? string.Empty;
                int colon = type.IndexOf(':');
                return colon >= 0 ? type.Substring(colon + 1) : type;
            }

            private SimpleDatatype_t ReadSimpleElement(XElement element)
            {
                string type = TypeOf(element);
                int bitLength = ToInt(Attr(element, "bitLength"));
                int fixedLength = ToInt(Attr(element, "fixedLength"));
                switch (type)
                {
                    case "BooleanT":
                    case "UIntegerT":
                    case "IntegerT":
                    case "Float32T":
                    case "StringT":
                    case "OctetStringT":
                        break;
                    case "TimeT":
                        type = "OctetStringT";
                        fixedLength = 8;
                        break;
                    case "TimeSpanT":
                        type = "OctetStringT";
                        fixedLength = 8;
                        break;
                    default:
                        throw new FormatException(string.Format("The datatype {0} is not supported.", type));
                }
                SimpleDatatype_t datatype = new SimpleDatatype_t(type, bitLength, fixedLength, Attr(element, "encoding"));
                foreach (XElement child in element.Elements())
                {
                    if (child.Name.LocalName == "SingleValue")
                    {
                        datatype.SingleValues.Add(ReadSingleValue(child, datatype));
                    }
                    else if (child.Name.LocalName == "ValueRange")
                    {
                        ValueRange_t range = new ValueRange_t();
                        range.LowerValue = Attr(child, "lowerValue");
                        range.UpperValue = Attr(child, "upperValue");
                        range.Lower = datatype.ParseDefinition(range.LowerValue);
                        range.Upper = datatype.ParseDefinition(range.UpperValue);
                        range.Name = Text(child, "Name");
                        datatype.ValueRanges.Add(range);
                    }
                }
                return datatype;
            }

            private SingleValue_t ReadSingleValue(XElement element, SimpleDatatype_t datatype)
            {
                SingleValue_t single = new SingleValue_t();
                single.Value = Attr(element, "value");
                single.Parsed = datatype.ParseDefinition(single.Value);
                single.Name = Text(element, "Name");
                return single;
            }

            private void ReadProcessData()
            {
                int number = 0;
                foreach (XElement setElement in Children(deviceFunction, "ProcessDataCollection", "ProcessData"))
                {
                    ProcessData_t set = new ProcessData_t();
                    set.Id = Attr(setElement, "id") ?? ("PD" + number++);
                    XElement condition = Child(setElement, "Condition");
                    if (condition != null)
                        set.Condition = ReadCondition(condition);
                    set.ProcessDataIn = ReadProcessDataBlock(Child(setElement, "ProcessDataIn"));
                    set.ProcessDataOut = ReadProcessDataBlock(Child(setElement, "ProcessDataOut"));
                    description.ProcessDataCollection.ProcessData.Add(set);
                }
                ProcessDataInOut_t input = description.ProcessDataCollection.GetActive(true);
                ProcessDataInOut_t output = description.ProcessDataCollection.GetActive(false);
                description.DeviceBasicInfo.ProcessDataInLength = input == null ? (ushort)0 : input.BitLength;
                description.DeviceBasicInfo.ProcessDataOutLength = output == null ? (ushort)0 : output.BitLength;
            }

            private ProcessDataInOut_t ReadProcessDataBlock(XElement element)
            {
                if (element == null)
                    return null;
                ProcessDataInOut_t block = new ProcessDataInOut_t();
                block.Id = Attr(element, "id");
                block.BitLength = (ushort)ToInt(Attr(element, "bitLength"));
                block.AccessRights = element.Name.LocalName == "ProcessDataIn" ? Access.ro : Access.rw;
                block.Name = Text(element, "Name");
                block.Datatype = ReadDatatype(element);
                block.CreateValues();
                return block;
            }

            private Condition_t ReadCondition(XElement element)
            {
                Condition_t condition = new Condition_t();
                string id = Attr(element, "variableId");
                Variable_t variable;
                if (id == null || !variables.TryGetValue(id, out variable))
                    throw new FormatException(string.Format("A condition refers to the unknown variable {0}.", id));
                condition.Variable = variable;
                condition.Subindex = (byte)ToInt(Attr(element, "subindex"));
                condition.Value = Attr(element, "value");
                return condition;
            }

            private void ReadEvents()
            {
                foreach (XElement element in Children(deviceFunction, "EventCollection", "Event"))
                {
                    Event_t item = new Event_t();
                    item.Code = (ushort)ToInt(Attr(element, "code"));
                    switch (Attr(element, "type"))
                    {
                        case "Error": item.EventType = EventType.Error; break;
                        case "Warning": item.EventType = EventType.Warning; break;
                        default: item.EventType = EventType.Notification; break;
                    }
                    item.Name = Text(element, "Name");
                    item.Description = Text(element, "Description");
                    description.EventCollection.Events.Add(item);
                }
            }

            private void ReadUserInterface()
            {
                XElement userInterface = Child(deviceFunction, "UserInterface");
                if (userInterface == null)
                    return;
                List<XElement> menuElements = Children(userInterface, "MenuCollection", "Menu").ToList();
                // All menus first, so that menu references can point to menus defined later.
                foreach (XElement element in menuElements)
                {
                    Menu_t menu = new Menu_t();
                    menu.Id = Attr(element, "id");
                    menu.Name = Text(element, "Name");
                    menus[menu.Id] = menu;
                }
                foreach (XElement element in menuElements)
                {
                    Menu_t menu = menus[Attr(element, "id")];
                    foreach (XElement entry in element.Elements())
                    {
                        switch (entry.Name.LocalName)
                        {
                            case "VariableRef":
                                menu.Items.Add(ReadVariableRef(entry));
                                break;
                            case "RecordItemRef":
                                menu.Items.Add(ReadRecordItemRef(entry));
                                break;
                            case "MenuRef":
                                MenuRef_t menuRef = new MenuRef_t();
                                menuRef.Menu = FindMenu(Attr(entry, "menuId"));
                                XElement condition = Child(entry, "Condition");
                                if (condition != null)
                                {
                                    menuRef.Condition = ReadCondition(condition);
                                    description.AddMenuCondition(menuRef.Condition.Variable);
                                }
                                menu.Items.Add(menuRef);
                                break;
                        }
                    }
                }
                ReadRoleMenuSet(userInterface, "ObserverRoleMenuSet", UserRole.Observer);
                ReadRoleMenuSet(userInterface, "MaintenanceRoleMenuSet", UserRole.Maintenance);
                ReadRoleMenuSet(userInterface, "SpecialistRoleMenuSet", UserRole.Specialist);
            }

            private void ReadRoleMenuSet(XElement userInterface, string localName, UserRole role)
            {
                XElement element = Child(userInterface, localName);
                if (element == null)
                    return;
                RoleMenuSet_t set = new RoleMenuSet_t();
                set.IdentificationMenu = FindMenu(Attr(Child(element, "IdentificationMenu"), "menuId"), true);
                set.ParameterMenu = FindMenu(Attr(Child(element, "ParameterMenu"), "menuId"), true);
                set.ObservationMenu = FindMenu(Attr(Child(element, "ObservationMenu"), "menuId"), true);
                set.DiagnosisMenu = FindMenu(Attr(Child(element, "DiagnosisMenu"), "menuId"), true);
                description.UserInterface.RoleMenuSets[role] = set;
            }

            private Menu_t FindMenu(string id, bool optional = false)
            {
                Menu_t menu;
                if (id != null && menus.TryGetValue(id, out menu))
                    return menu;
                if (optional && id == null)
                    return null;
                throw new FormatException(string.Format("The menu {0} is not in the MenuCollection.", id));
            }

            private Variable_t FindVariable(string id)
            {
                Variable_t variable;
                if (id != null && variables.TryGetValue(id, out variable))
                    return variable;
                throw new FormatException(string.Format("A menu refers to the unknown variable {0}.", id));
            }

            private DisplayFormat_t ReadDisplayFormat(XElement entry)
            {
                DisplayFormat_t format = new DisplayFormat_t();
                format.Gradient = ToDouble(Attr(entry, "gradient"), 1);
                format.Offset = ToDouble(Attr(entry, "offset"), 0);
                format.DisplayFormat = Attr(entry, "displayFormat") ?? "Dec";
                format.UnitCode = ToInt(Attr(entry, "unitCode"));
                string unit;
                format.Unit = units.TryGetValue(format.UnitCode, out unit) ? unit : string.Empty;
                return format;
            }

            private static Access? ReadRestriction(XElement entry)
            {
                string restriction = Attr(entry, "accessRightRestriction");
                return restriction == null ? (Access?)null : ToAccess(restriction);
            }

            private VariableRef_t ReadVariableRef(XElement entry)
            {
                VariableRef_t reference = new VariableRef_t();
                reference.Variable = FindVariable(Attr(entry, "variableId"));
                reference.Format = ReadDisplayFormat(entry);
                reference.AccessRightRestriction = ReadRestriction(entry);
                foreach (XElement buttonElement in entry.Elements().Where(e => e.Name.LocalName == "Button"))
                {
                    Button_t button = new Button_t();
                    button.ButtonValue = Attr(buttonElement, "buttonValue");
                    button.Description = Text(buttonElement, "Description");
                    reference.Buttons.Add(button);
                }
                return reference;
            }

            private RecordItemRef_t ReadRecordItemRef(XElement entry)
            {
                RecordItemRef_t reference = new RecordItemRef_t();
                reference.Variable = FindVariable(Attr(entry, "variableId"));
                reference.Subindex = (byte)ToInt(Attr(entry, "subindex"));
                reference.Format = ReadDisplayFormat(entry);
                reference.AccessRightRestriction = ReadRestriction(entry);
                return reference;
            }
        }
    }
}
