/*
 * Collects the lists the checks run against: MAC ranges, versions, page patterns, two port lists
 * and two indicator string lists.
 */
using System.Collections.Generic;

namespace UpdateToolJsonFileUtils
{
    public class JsonGlobalInfoBase
    {
        public List<MacRange> MacRanges;
        public List<SwVersion> Versions;
        public List<HtmlPattern> HtmlPatterns;
        public List<int> EipPorts;
        public List<int> PnPorts;
        public List<string> DioIndicators;
        public List<string> IolIndicators;
    }
}
