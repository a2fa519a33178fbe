// Stand-in for the TEConcept IO-Link IODD interpreter (TEConcept.IOLink.*): only the members that
// 003 and 017 call, written from those callers. This file: the enums.

namespace TEConcept.IOLink.IODD.Types
{
    /// <summary>
    /// The three role menu sets of an IODD. 017 names them in two sets of names for the same
    /// role selector: Observer/Maintenance/Specialist and supplier/planner/operat (in the order of
    /// the selector's items 0, 1, 2); the other names are aliases of the first three.
    /// </summary>
    public enum UserRole
    {
        Observer = 0,
        Maintenance = 1,
        Specialist = 2,
        supplier = Observer,
        planner = Maintenance,
        operat = Specialist
    }

    /// <summary>Access rights of an IODD variable; R is another name of ro (declared first so
    /// that Mono names the value "ro").</summary>
    public enum Access
    {
        R = 0,
        ro = 0,
        wo = 1,
        rw = 2
    }

    /// <summary>notApplicable: never read; normal: as read from the device; warning: changed here,
    /// not yet written; critical: the device answered an error or a value outside its ranges.</summary>
    public enum ValueState
    {
        notApplicable,
        normal,
        warning,
        critical
    }

    public enum IsduResponse
    {
        OK,
        Error
    }

    /// <summary>Text languages of an IODD (xml:lang codes in upper case).</summary>
    public enum Languages
    {
        EN, DE, FR, IT, ES, PT, NL, SV, DA, FI, NO, PL, CS, HU, RU, TR, JA, ZH, KO
    }

    public enum EventType
    {
        Notification,
        Warning,
        Error
    }
}
