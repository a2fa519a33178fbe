/*
 * Parses device information pages that arrive already split into HTML tokens, and writes field
 * values into a caller-supplied DataRow whose named columns must already exist. Each of the three
 * entry points handles one page layout: V1 and V2 match fixed label text, while the New layout
 * matches label text taken from a tags dictionary. Each scans the tokens once, cuts a value out of
 * each labelled token, and lets later matches overwrite earlier ones. V1 and V2 also store, under
 * SystemPage, the tokens from the "<body>" token onward joined together, using their own helper.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace obrevex.app
{
    /// <summary>
    /// Holds no state of its own; every result is written into the row passed in.
    /// </summary>
    public static class htmlFentavo
    {
        /// <summary>
        /// This method is used to process HTML V1 page. 
        /// </summary>
        /// <param name="htmlNodes">An array of HTML markup tokens</param>
        /// <param name="row">The data row which pass by reference and filled with the parsed data</param>
        public static void ProceedHtmlV1(string[] htmlNodes, ref DataRow row)
        {
            // Each token is tested against every label on its own, so one token can set several
            // columns.
            for (int j = 0; j < htmlNodes.Length; j++)
            {
                // The test is "> 0", so a label at the very start of a token is not matched; in
                // this layout "<td>Name" also matches longer labels that begin with "Name".
                if (htmlNodes[j].IndexOf("<td>Name") > 0)
                {
                    string strheader = htmlNodes[j];
                    // The value lies between the token's last "<td>" and last "</td>": for
                    // "<tr><td>Name</td><td>XYZ</td></tr>", start is 17 + 4 = 21, "</td>" is at
                    // 24, and count is 3, giving "XYZ".
                    int start = strheader.LastIndexOf("<td>") + 4;
                    int count = strheader.LastIndexOf("</td>") - start;

                    row["Running Protocol"] = strheader.Substring(start, count);
                }

                if (htmlNodes[j].IndexOf("<td>Version") > 0)
                {
                    string strheader = htmlNodes[j];
                    int start = strheader.LastIndexOf("<td>") + 4;
                    int iOpen = strheader.IndexOf("(");
                    // With no "(" in the token, the value runs to the last "</td>" instead.
                    if (iOpen < 0) iOpen = strheader.LastIndexOf("</td>");
                    int count = iOpen - start;
                    string fwno = strheader.Substring(start, count);

                    row["Fw No."] = fwno;

                    // The IOC firmware is the part after the first '-', e.g. "V1.2-3.4" gives
                    // "3.4" and is stored as "V3.4"; with no '-', IndexOf returns -1, so the whole
                    // value is used.
                    string iocFw = fwno.Substring(fwno.IndexOf('-') + 1);
                    if (iocFw.IndexOf('(') >= 0)
                        iocFw = iocFw.Substring(0, iocFw.IndexOf('(') - 1).Trim();
                    else
                        iocFw = iocFw.Trim();
                    row["IOC FW"] = "V" + iocFw;
                }

                if (htmlNodes[j].IndexOf("<td>Ordering Number") > 0)
                {
                    string strheader = htmlNodes[j];
                    int start = strheader.LastIndexOf("<td>") + 4;
                    int count = strheader.LastIndexOf("</td>") - start;

                    row["Order No."] = strheader.Substring(start, count);
                }

                if (htmlNodes[j].IndexOf("<td>Serial Number") > 0)
                {
                    string strheader = htmlNodes[j];
                    int start = strheader.LastIndexOf("<td>") + 4;
                    int count = strheader.LastIndexOf("</td>") - start;

                    row["Serial No."] = strheader.Substring(start, count);
                }

                if (htmlNodes[j].IndexOf("<td>Production Date") > 0)
                {
                    string strheader = htmlNodes[j];
                    int start = strheader.LastIndexOf("<td>") + 4;
                    int count = strheader.LastIndexOf("</td>") - start;

                    row["Production Date"] = strheader.Substring(start, count);

                }

                // Once a "<body>" token is found, that token and every later one are joined into
                // SystemPage.
                if (htmlNodes[j].IndexOf("<body>") > 0)
                {
                    row["SystemPage"] = GetSystemPageV1(ref htmlNodes, j);
                }

            }
        }

        /// <summary>
        /// Joins htmlNodes[start] through the last token in order; it returns an empty string when
        /// start is at or past the end.
        /// </summary>
        private static string GetSystemPageV1(ref string[] htmlNodes, int start)
        {
            string result = string.Empty;
            for (int x = start; x < htmlNodes.Length; x++)
                result += htmlNodes[x];
            return result;
        }

        /// <summary>
        /// This method is used to process HTML V2 page. 
        /// </summary>
        /// <param name="htmlNodes">An array of HTML markup tokens</param>
        /// <param name="row">The data row which pass by reference and filled with the parsed data</param>
        public static void ProceedHtmlV2(string[] htmlNodes, ref DataRow row)
        {
            // These are shared by every branch below, and each branch sets both before using them.
            int start = 0;
            int count = 0;

            for (int j = 0; j < htmlNodes.Length; j++)
            {
                // Rows whose label is "Name of Station" are skipped so that they do not overwrite
                // the Name column.
                if (htmlNodes[j].IndexOf("<td>Name") > 0 && htmlNodes[j].IndexOf("Name of Station")<0)
                {
                    string strheader = htmlNodes[j];
                    start = strheader.LastIndexOf("<td>") + 4;
                    count = strheader.LastIndexOf("</td>") - start;

                    row["Name"] = strheader.Substring(start, count);

                }

                // Only the exact "<td>Version</td>" cell matches, and the value runs to the last
                // "</td>" with no cut at "(".
                if (htmlNodes[j].IndexOf("<td>Version</td>") > 0)
                {
                    string strheader = htmlNodes[j];
                    start = strheader.LastIndexOf("<td>") + 4;
                    count = strheader.LastIndexOf("</td>") - start;

                    string fwno = strheader.Substring(start, count);

                    row["Fw No."] = fwno;

                    string iocFw = fwno.Substring(fwno.IndexOf('-') + 1);
                    // The cut ends one character before "(": "V1.2-3.4 (b)" gives "3.4 (b)", then
                    // Substring(0, 3) gives "3.4", which is stored as "V3.4".
                    if (iocFw.IndexOf('(') >= 0)
                        iocFw = iocFw.Substring(0, iocFw.IndexOf('(') - 1).Trim();
                    else
                        iocFw = iocFw.Trim();
                    row["IOC FW"] = "V" + iocFw;

                }

                if (htmlNodes[j].IndexOf("<td>Ordering Number") > 0)
                {
                    string strheader = htmlNodes[j];
                    start = strheader.LastIndexOf("<td>") + 4;
                    count = strheader.LastIndexOf("</td>") - start;

                    row["Order No."] = strheader.Substring(start, count);
                }

                if (htmlNodes[j].IndexOf("<td>Serial Number") > 0)
                {
                    string strheader = htmlNodes[j];
                    start = strheader.LastIndexOf("<td>") + 4;
                    count = strheader.LastIndexOf("</td>") - start;

                    row["Serial No."] = strheader.Substring(start, count);
                }

                if (htmlNodes[j].IndexOf("<td>Production Date") > 0)
                {
                    string strheader = htmlNodes[j];
                    start = strheader.LastIndexOf("<td>") + 4;
                    count = strheader.LastIndexOf("</td>") - start;

                    row["Production Date"] = strheader.Substring(start, count);

                }

                // In this layout the Fieldbus row, not the Name row, fills Running Protocol.
                if (htmlNodes[j].IndexOf("<td>Fieldbus") > 0)
                {
                    string strheader = htmlNodes[j];
                    start = strheader.LastIndexOf("<td>") + 4;
                    count = strheader.LastIndexOf("</td>") - start;

                    row["Running Protocol"] = strheader.Substring(start, count);

                }

                if (htmlNodes[j].IndexOf("<body>") > 0)
                {
                    row["SystemPage"] = GetSystemPageV2(ref htmlNodes, j);
                }

            }
        }

        private static string GetSystemPageV2(ref string[] htmlNodes, int start)
        {
            string result = string.Empty;
            for (int x = start; x < htmlNodes.Length; x++)
                result += htmlNodes[x];
            return result;
        }

        /// <summary>
        /// This method is used to process HTML "New" page. 2021-09-29
        /// </summary>
        /// <param name="htmlNodes">An array of HTML markup tokens</param>
        /// <param name="row">The data row which pass by reference and filled with the parsed data</param>
        /// <param name="tags">The list of tags dictionary</param>
        public static void ProceedHtmlNew(string[] htmlNodes,
           ref DataRow row, Dictionary<string, string> tags)
        {
            for (int j = 0; j < htmlNodes.Length; j++)
            {
                #region FwNo and IOC FW
                // tags must contain the keys VersionTag, SerialIdTag and ProductionDateTag,
                // because the Dictionary indexer throws KeyNotFoundException for a missing key; an
                // empty value turns that field off.
                if (!string.IsNullOrEmpty(tags["VersionTag"])
                    && htmlNodes[j].IndexOf(tags["VersionTag"]) > 0)
                {
                    string token = htmlNodes[j];
                    int start, count;
                    string strfw;
                    // For "-S2" versions the number is taken from the last cell, starting at the
                    // run of digits just before its first '.', and the length is measured from the
                    // position just after "-S2".
                    if (token.Contains("-S2"))
                    {
                        string lastCell = token.Substring(token.LastIndexOf("<td>"));
                        start = lastCell.IndexOf('.')-1;
                        while (char.IsDigit(lastCell[start])) start--;
                        count = lastCell.IndexOf("-S2") + 3;
                        strfw = lastCell.Substring(start + 1, count - start);
                    }
                    else
                    {
                        // Otherwise the value starts one character past the last "<td>" and ends
                        // at the first "(" or the first "-", whichever comes earlier; if neither
                        // is present, count is -1.
                        start = token.LastIndexOf("<td>") + 5;
                        count = token.IndexOf("(");
                        if (count < 0)
                            count = token.IndexOf("-");
                        else if(token.IndexOf("-") >= 0 && count> token.IndexOf("-"))
                            count = token.IndexOf("-");
                        strfw = token.Substring(start, count - start);
                        // A leading '.' left by the fixed start offset is removed.
                        if (strfw.StartsWith(".")) strfw = strfw.Substring(1);
                    }

                    row["Fw No."] = strfw.Trim();

                    string ioc_fw = string.Empty;
                    // The IOC firmware is read first from inside the last pair of parentheses,
                    // e.g. "<td>2.1 (3.0)</td>" gives "3.0".
                    start = token.LastIndexOf('(') + 1;
                    count = token.LastIndexOf(')');
                    // With no usable parentheses, it falls back to the text after the last '-' up
                    // to the last "</td>", e.g. "<td>2.1-3.0</td>" gives "3.0".
                    if (start < 0 || count < 0 || count <= start)
                    {
                        start = token.LastIndexOf('-') + 1;
                        count = token.LastIndexOf("</td>");
                    }
                    // When neither form gives a range that starts after index 0 and is non-empty,
                    // the column is set to "Unknown"; unlike V1 and V2, no "V" prefix is added.
                    if (start > 0 && count > 0 && count > start)
                        ioc_fw += token.Substring(start, count - start).Trim();
                    else
                        ioc_fw = "Unknown";

                    row["IOC FW"] = ioc_fw;
                }

                #endregion

                #region Serial No.
                // The serial number is the text between the token's last "<td>" and last "</td>",
                // the same cut that V1 and V2 use.
                if(!string.IsNullOrEmpty(tags["SerialIdTag"])
                    && htmlNodes[j].IndexOf(tags["SerialIdTag"]) > 0)
                {
                    string token = htmlNodes[j];
                    int start = token.LastIndexOf("<td>") + 4;
                    int count = token.LastIndexOf("</td>") - start;

                    row["Serial No."] = token.Substring(start, count);
                }
                #endregion

                #region Manufacturing Date
                // The production date uses the same last-cell cut, keyed by the configured
                // ProductionDateTag label.
                if(!string.IsNullOrEmpty(tags["ProductionDateTag"]) 
                    && htmlNodes[j].IndexOf(tags["ProductionDateTag"]) > 0)
                {
                    string token = htmlNodes[j];
                    int start = token.LastIndexOf("<td>") + 4;
                    int count = token.LastIndexOf("</td>") - start;

                    row["Production Date"] = token.Substring(start, count);
                }
                #endregion
            }
        }
    }
}
