/*
 * Defines the base class for test-step function blocks, whose public properties carry Description,
 * Category, ReadOnly, DisplayName and Browsable attributes so that a property grid can group and
 * edit them. The constructor sets the description, which also derives the OK and error messages.
 * It then lists every public property of the runtime type in eigenschaftAuswahl, each with its
 * print flag off. CheckFbTestActive decides whether a step runs, based on the marker's ERROR value
 * and test type and on the selected activity. When it returns false it writes the skip reason into
 * Nachricht_OK. DebugMessage turns an object's property values into a string through
 * CommonFunction.
 */
namespace obrevex.shared
{
    using System;
    using Nevron.Diagram;
    using Nevron.Diagram.Extensions;
    using System.Diagnostics;
    using System.Reflection;
    using System.ComponentModel;

    /// <summary>
    /// Testlib ist die Basis für alle Funktionsbausteine!Muss als referenz eingebunden werden.
    /// </summary>
    public class TestlibTemplate : ICloneable
    {
        /// <summary>
        /// Backing fields for the two log messages; setting Beschreibung overwrites both, and
        /// CheckFbTestActive can overwrite the OK message.
        /// </summary>
        public string _Fehler_Nachricht="";
        public string _Nachricht_OK="";
        private TestlibTemplate _Class = null;
        public NPersistencyManager _Manager = new NPersistencyManager();
        public obrevex.shared.CommonFunction _Pubs = new CommonFunction();
        /// <summary>
        /// Filled by the constructor with one PrintableProperties entry per public property, for
        /// choosing which properties get printed.
        /// </summary>
        public TestlibTemplateCollection eigenschaftAuswahl = new TestlibTemplateCollection();

        [Description("Fehler grösser gleich 10.000 bricht den Prüfablauf direkt ab!Fehler gleich 9999 bricht Prüfablauf ab, durchläuft aber alle anderen Funktionsbausteine")]
        [Category("Fehlerbehandlung")]
        [ReadOnly(false)]
        public int Fehlernummer {
            // Plain accessor with no range check; any int is stored as given.
            get { return _Fehlernummer; }
            set { _Fehlernummer = value; }
        }

        /// <summary>
        /// Für Kommunikation benötigter Timeout!
        /// </summary>
        [Description("Timeout für die Ausführung der Funktion")]
        [Category("Einstellungen")]
        [ReadOnly(false)]
        public int Timeout {
            get { return _Timeout; }
            set { _Timeout = value; }
        }

        /// <summary>
        /// Beschreibung über den Prüfschritt, wird im ResultController ausgegeben
        /// </summary>
        [Description("Beschreibungstext")]
        [Category("Allgemein")]
        [ReadOnly(false)]
        public string Beschreibung {
            get { return _Beschreibung; }
            // Setting the description also rebuilds both messages, e.g. "Spannung" gives "Spannung
            // Fehler" and "Spannung OK". Custom messages must therefore be set after Beschreibung,
            // or they are lost the next time it is assigned.
            set { _Beschreibung = value;
                Fehler_Nachricht = _Beschreibung + " Fehler";
                Nachricht_OK = _Beschreibung + " OK";
            }
        }

        [Description("Wenn True eingestellt ist, dann wird der Prüfschritt bei Abbruch übersprungen. Bei false wird er ausgeführt!")]
        [Category("Fehlerbehandlung")]
        [ReadOnly(false)]
        public bool Abbruch {
            // Default true; read by CheckFbTestActive only when the marker's ERROR is 9999.
            get {
                return _Abbruch;
            }
            set {
                _Abbruch = value;
            }
        }

        [Description("Wenn True eingestellt ist, ist Debug fuer diesen Pruefschritt aktiv!")]
        [Category("Debug")]
        [ReadOnly(false)]
        [DisplayName("Halt on the end of funtionblock")]
        public bool Debug {
            get {
                return _Debug;
            }
            set {
                _Debug = value;
            }
        }

        [Description("Wenn True eingestellt ist, dann wird der Netzwerkverkehr Trace zum begin des Bausteins gestartet!")]
        [Category("Debug")]
        [ReadOnly(false)]
        [DisplayName("Trace with netAnalyzer")]
        public bool PacketTrace {
            get {
                return _PacketTrace;
            }
            set {
                _PacketTrace = value;
            }
        }

        [Description("If true some of the objects inside a functionblock will be printed to a string!")]
        [Category("Debug")]
        [ReadOnly(false)]
        public bool DebugTrace {
            get {
                return _DebugTrace;
            }
            set {
                _DebugTrace = value;
            }
        }

        [Description("Loginformation bei Fehler")]
        [Category("Ausgaben")]
        [ReadOnly(true)]
        [DisplayName("Display message on error")]
        public string Fehler_Nachricht {
            // ReadOnly(true) only stops editing in the grid; code can still assign through this
            // setter.
            get { return _Fehler_Nachricht; }
            set { _Fehler_Nachricht = value; }
        }

        [Description("Loginformation wenn Prüfung OK")]
        [Category("Ausgaben")]
        [ReadOnly(true)]
        [DisplayName("Display message on no error")]
        public string Nachricht_OK {
            get { return _Nachricht_OK; }
            set { _Nachricht_OK = value; }
        }

        [Description("Ausführungsstatus")]
        [Category("Einstellungen")]
        [ReadOnly(true)]
        [Browsable(false)]
        public bool Status {
            // Hidden from the grid by Browsable(false) but still settable from code.
            get { return _Status; }
            set { _Status = value; }
        }

        [Description("Fehlermeldungen unterdruecken")]
        [Category("Debug")]
        [ReadOnly(false)]
        [Browsable(true)]
        [DisplayName("Do not halt on error")]
        public bool ErrorSuppress {
            get { return _ErrorSuppress; }
            set { _ErrorSuppress = value; }
        }

        [Description("Prüfschritt wird bei Auswahl ausgeführt oder nicht!")]
        [Category("Einstellungen")]
        [ReadOnly(false)]
        [TypeConverter(typeof(PruefschrittListConverter))]
        public string Pruefschritt_Aktiv_in {
            // The values CheckFbTestActive accepts as an activity are "Vorpruefung", "Endpruefung"
            // and "Vorpruefung & Endpruefung"; the default below matches the last.
            get { return _Pruefschritt_Aktiv_in; }
            set { _Pruefschritt_Aktiv_in = value; }
        }

        /// <summary>
        /// Public backing fields; writing them directly bypasses the setters, so assigning
        /// _Beschreibung here does not rebuild the messages.
        /// </summary>
        public int _Fehlernummer = 0;
        public int _Timeout = 500;
        public string _Beschreibung = "";
        public bool _Abbruch = true;
        public bool _Debug = false;
        public bool _PacketTrace = false;
        public bool _DebugTrace = false;
        public bool _Status = false;
        public bool _ErrorSuppress = false;
        public string _Pruefschritt_Aktiv_in = "Vorpruefung & Endpruefung";

        [Description("Watchdogzeit in Sekunden")]
        [Category("Watchdog")]
        [ReadOnly(false)]
        public byte Sekunden {
            get {
                return _Sekunden;
            }
            set {
                _Sekunden = value;
            }
        }
        /// <summary>
        /// A byte, so the watchdog time ranges from 0 to 255 seconds; default 120.
        /// </summary>
        public byte _Sekunden = 120;

        /// <summary>
        /// Konstruktor für Testlib
        /// </summary>
        /// <param name="FB_Beschreibung"></param>
        public TestlibTemplate(string FB_Beschreibung)
        {
            // Assigned through the property so the OK and error messages are derived at once.
            Beschreibung = FB_Beschreibung;
            // GetType returns the runtime type, so a derived block lists its own public properties
            // as well as the inherited ones.
            Type type = this.GetType();
            PropertyInfo[] properties = type.GetProperties();
            for (int i = 0; i < properties.Length; i++) {
                PrintableProperties printableProperty = new PrintableProperties();
                printableProperty.Name = properties[i].Name;
                printableProperty.print = false;
                eigenschaftAuswahl.Add(printableProperty);
            }
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            // In debug builds the assertion fires whenever this base implementation runs.
            // Otherwise it returns the private _Class field, which starts null and is not assigned
            // anywhere in this class.
            System.Diagnostics.Debug.Assert(false, "should not get here");
            return _Class;
        }

        /// <summary>
        /// Prueft ob der Baustein aktiv ist oder nicht
        /// </summary>
        /// <param name="_Merker"></param>
        /// <returns></returns>
        public bool CheckFbTestActive(ref PlcMarker _Merker, string SelectedActivity)
        {
            // abbruch steuerung
            if (_Merker.ERROR == 9999 && false == this.Abbruch) {
                // ERROR 9999 with Abbruch false runs the step without checking the activity
                // selection at all.
                return true;
            } else if (_Merker.ERROR == 9999 && true == this.Abbruch) {
                // Replaces the "<Beschreibung> OK" text; it stays replaced until Beschreibung is
                // set again.
                this.Nachricht_OK = "Prüfung abgebrochen dieser Prüfschritt wird übersprungen!";
                return false;
            } else {
                // anzeigeauswahl
                // prüftyp in der prüfung, wurde dieser ausgewählt?
                if (_Merker.PruefTyp == "FA-Z") {
                    if (
                    SelectedActivity == "Vorpruefung"
                    || SelectedActivity == "Vorpruefung & Endpruefung") {
                        return true;
                    }
                } else if (_Merker.PruefTyp == "FA-E") {
                    if (
                    SelectedActivity == "Endpruefung"
                    || SelectedActivity == "Vorpruefung & Endpruefung")
                        return true;
                } else {
                    // An unknown test type is treated like FA-Z. If the activity does not match,
                    // the debug assertion fires before the step is reported inactive, e.g. type
                    // "X" with activity "Endpruefung".
                    if (
                    SelectedActivity == "Vorpruefung"
                    || SelectedActivity == "Vorpruefung & Endpruefung") {
                        return true;
                    }
                    System.Diagnostics.Debug.Assert(false, "unknown merker.prueftyp");
                }
                // prüfschritt fällt raus, zeige im result-controller
                this.Nachricht_OK = "Dieser Prüfschritt ist in dieser Prüfung nicht aktiv!";
                // Example: type FA-E with activity "Vorpruefung" lands here, sets this message and
                // returns false.
                return false;
            }
        }

        /// <summary>
        /// converts all property values of an object to a string
        /// </summary>
        /// <returns>property values as string</returns>
        public string DebugMessage(object o)
        {
            // Uses a fresh CommonFunction for each call rather than the _Pubs field.
            CommonFunction Pubs = new CommonFunction();
            return Pubs.GetPropertyValuesToAnObject(o);
        }
    }
}
