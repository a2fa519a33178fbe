// Stand-in for the TEConcept IO-Link IODD interpreter (TEConcept.IOLink.*): only the members that
// 003 and 017 call, written from those callers. This file: 017 (ObrevexIolinkProjectView.7.cs)
// imports the namespace TEConcept.Tbox but uses nothing from it; this internal type only lets the
// namespace exist so that the using directive compiles.

namespace TEConcept.Tbox
{
    internal static class TboxNamespace
    {
    }
}
