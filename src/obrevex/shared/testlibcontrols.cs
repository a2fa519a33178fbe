/*
 * Holds PrintableProperties entries and shows each one to a property grid as its own row.
 * TestlibTemplateCollection implements ICustomTypeDescriptor. Most of its members defer to
 * TypeDescriptor's defaults for the collection, but GetProperties builds one
 * TestlibTemplateCollectionPropertyDescriptor per list position, named "#0", "#1" and so on. Each
 * descriptor looks up its entry by index on every call, so what it reports follows whatever
 * currently sits at that position. The two ExpandableObjectConverter subclasses give the string
 * shown for an entry (its print flag) and for a collection (a fixed caption).
 */
namespace obrevex.shared
{
    using System.ComponentModel;
    using System.Globalization;
    using System;
    using System.Collections;
    /// <summary>
    /// Nicht typisierte Collection
    /// </summary>
    public class TestlibTemplateCollection : CollectionBase, ICustomTypeDescriptor
    {
        #region CollectionBase-Methoden
        /// <summary>
        /// Hinzufuegen
        /// </summary>
        /// <param name="element"></param>
        public void Add(PrintableProperties element)
        {
           // No duplicate check; adding the same entry twice gives it two rows.
           List.Add(element);
        }

        /// <summary>
        /// Entfernen
        /// </summary>
        /// <param name="element"></param>
        public void Remove(PrintableProperties element)
        {
           // Matches by reference, since PrintableProperties does not override Equals. Later
           // entries shift down one position, so descriptors built earlier by index then point to
           // different entries.
           List.Remove(element);
        }

        /// <summary>
        /// Indexer
        /// </summary>
        public PrintableProperties this[int index]
        {
            get
            {
                // Casts the stored object back; an index outside 0..Count-1 throws from the
                // underlying list.
                return (PrintableProperties)List[index];
            }
        }
        #endregion

        #region ICustomTypeDescriptor-Methoden
         /// <summary>
         /// Passing true (noCustomTypeDesc) makes TypeDescriptor use the default reflection
         /// description, instead of calling back into this object's own ICustomTypeDescriptor
         /// methods.
         /// </summary>
         public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this,true);
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this,true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this,true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this,true);
        }

        public  EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this,true);
        }

        public  PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this,true);
        }

        public  object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this,editorBaseType,true);
        }

        public  EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this,attributes,true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this,true);
        }

        public  object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Every descriptor reports the collection itself as the owner of its value.
            return this;
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The attribute filter is ignored; the same full set is returned.
            return GetProperties();
        }

        public PropertyDescriptorCollection GetProperties()
        {
            // Erstellt eine Auflistung und fuegt die benutzerdefinierten PropertyDescriptor hinzu
            PropertyDescriptorCollection pds = new PropertyDescriptorCollection(null);

            // Example: three entries give descriptors "#0", "#1" and "#2".
            for (int i=0; i<this.List.Count; i++)
            {
                TestlibTemplateCollectionPropertyDescriptor pd = new TestlibTemplateCollectionPropertyDescriptor(this, i);
                pds.Add(pd);
            }
            return pds;
        }
        #endregion
    }

    /// <summary>
    /// Benutzerdefinierter PropertyDescriptor
    /// </summary>
    public class TestlibTemplateCollectionPropertyDescriptor : PropertyDescriptor
    {
        private TestlibTemplateCollection collection = null;
        /// <summary>
        /// The position is fixed when the descriptor is created and is read again on every access.
        /// </summary>
        private int index = -1;
        
        public TestlibTemplateCollectionPropertyDescriptor(TestlibTemplateCollection coll,int idx)
            : base("#" + idx.ToString(), null)
        {
            this.collection = coll;
            this.index = idx;
        }

        public override AttributeCollection Attributes
        {
            get
            {
                // A fresh, empty attribute set, so each row carries no category or description
                // attribute of its own.
                return new AttributeCollection(null);
            }
        }

        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override Type ComponentType
        {
            get
            {
                return this.collection.GetType();
            }
        }

        public override string DisplayName
        {
            get
            {
                // The grid shows the entry's Name, e.g. "Timeout", while the descriptor's internal
                // Name stays "#3".
                PrintableProperties element = this.collection[this.index];
                return element.Name;
            }
        }

        public override string Description
        {
            get
            {
                PrintableProperties element = this.collection[this.index];
                // Builds "Name,flag", e.g. "Timeout,False", since bool.ToString yields "True" or
                // "False".
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(element.Name);
                sb.Append(",");
                sb.Append(element.print);
                return sb.ToString();
            }
        }

        public override object GetValue(object component)
        {
            // Ignores the component and returns the entry object itself, so editing its expanded
            // Name or print changes that entry in place.
            return this.collection[this.index];
        }

        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public override string Name
        {
            get
            {
                return "#" + this.index.ToString();
            }
        }

        public override Type PropertyType
        {
            get
            {
                // The runtime type of the entry, PrintableProperties, whose TypeConverter
                // attribute supplies the row's text and lets it expand.
                return this.collection[this.index].GetType();
            }
        }

        public override void ResetValue(object component)
        {}

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }

        public override void SetValue(object component, object value)
        {}
    }

    /// <summary>
    /// Testlib Template ExpandableObjectConverter für benutzerdefinierten Typen
    /// </summary>
    class TestlibTemplateTypeconverter : ExpandableObjectConverter
    {
        // Ueberschreibt Methode ConvertTo
        public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destType )
        {
            // Konvertieren zu string?
            if( destType == typeof( string ) && value is PrintableProperties )
            {
                // Konvertiert Element in Rückgabestring
                PrintableProperties element = (PrintableProperties)value;

                // Shows only the flag, e.g. "False", as the collapsed text of an entry row.
                return element.print.ToString();
            }

            // ansonsten rufe Basisklassenimplementierung auf
            return base.ConvertTo( context, culture, value, destType );
        }
    }

    /// <summary>
    /// Converter für TestlibTemplateCollection
    /// </summary>
    class TestlibTemplateCollectionConverter : ExpandableObjectConverter
    {
        // Ueberschreibt Methode ConvertTo
        public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destType )
        {
            // Konvertieren zu string?
            if( destType == typeof( string ) && value is TestlibTemplateCollection )
                {
                    // The same caption is returned however many entries the collection holds.
                    return "Auswahl Druckvariablen";
                }

            // ansonsten rufe Basisklassenimplementierung auf
            return base.ConvertTo( context, culture, value, destType );
        }
    }
    /// <summary>
    /// Attaches TestlibTemplateTypeconverter so a grid shows an entry as its print flag and can
    /// expand it into Name and print.
    /// </summary>
    [TypeConverter(typeof(TestlibTemplateTypeconverter))]
    public class PrintableProperties
    {
        public string Name { get; set; }

        /// <summary>
        /// Starts false for every entry created by the TestlibTemplate constructor.
        /// </summary>
        public bool print { get; set; }
    }
}
