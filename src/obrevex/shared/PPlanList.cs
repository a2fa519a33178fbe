/*
 * Keeps a process-wide list of open plan documents, each identified by a Guid generated when its
 * item is created. Items are added once per Guid and removed by Guid match. The active document is
 * stored separately as a bare Guid, so callers must find it in OpenPPlans themselves.
 */
using System;
using System.Collections.Generic;

namespace obrevex.shared
{
    public class PPlanDokumentItem
    {
        #region Fields and Properties

        private CommonFunction _pubs;
        public CommonFunction pubs
        {
            get { return _pubs; }
            set { _pubs = value; }
        }
        /// <summary>
        /// Each instance gets a fresh value, and the list methods match only on it, so items with
        /// identical names or paths still count as distinct.
        /// </summary>
        public  System.Guid GUID = Guid.NewGuid();
        public string PPlan_Document_Name = "";
        public string PPlan_Document_Path = "";
        public string PPlan_Document_Revision = "";
        public string PPlan_Document_Data = "";
        public Nevron.Diagram.NDrawingDocument PPlan_Drawing;
        public int PPlan_Document_Db_Id = 0;
        public bool Document_Is_New = false;
        public bool Document_Is_Loaded_From_File = false;
        public bool Document_Is_Changed = false;

        #endregion
    }

    public static class PPlanList
    {
        public static List<PPlanDokumentItem> OpenPPlans = new List<PPlanDokumentItem>();

        public static Guid ActivePPlan = new Guid();

        public static void AddPPlanToList(PPlanDokumentItem docItem)
        {
            // This is a linear scan by GUID, so adding an item whose GUID is already listed does
            // nothing; adding the same item twice leaves Count at 1.
            bool found = false;
            for (var i = 0; i < OpenPPlans.Count; i++)
            {
                if (docItem.GUID == OpenPPlans[i].GUID)
                {
                    found = true;
                    break;
                }
            }
            if (found == false)
            {
                OpenPPlans.Add(docItem);
            }
        }

        public static void RemovePPlanListItem(PPlanDokumentItem docItem)
        {
            for (var i = 0; i < OpenPPlans.Count; i++)
            {
                if (docItem.GUID == OpenPPlans[i].GUID)
                {
                    OpenPPlans.Remove(OpenPPlans[i]);
                }
            }
        }

        public static void ClearPPlanList()
        {
            OpenPPlans.Clear();
        }
        /// <summary>
        /// Stores the Guid without checking that any item in OpenPPlans carries it.
        /// </summary>
        public static void SetActivePPlan(Guid selectedPPlan)
        {
            ActivePPlan = selectedPPlan;
        }

    }
}
