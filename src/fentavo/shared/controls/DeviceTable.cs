/*
 * Converts DeviceData records to rows of a thirteen-column DataTable and back. CreateDeviceTable
 * defines the columns. AddDeviceClassToTable fills a row by position, so its argument order must
 * follow the column order. AddTableDataToDeviceClass reads the values back by column name, so
 * names must match in both places. Properties without a column, such as OrderNumber or IsIoLink,
 * keep whatever the target object already held.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;

namespace fentavo.shared.controls
{
    public static class DeviceTable
    {
        /// <summary>
        /// Column order matters here because rows are added positionally; the "No." column holds
        /// DeviceData.Index.
        /// </summary>
        public static DataTable CreateDeviceTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("No.", typeof(int));
            table.Columns.Add("IP", typeof(string));
            table.Columns.Add("Mac", typeof(string));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Pn station name", typeof(string));
            table.Columns.Add("Serial No.", typeof(string));
            table.Columns.Add("Production Date", typeof(string));
            table.Columns.Add("Fw No.", typeof(string));
            table.Columns.Add("IOC FW", typeof(string));
            table.Columns.Add("Update Status", typeof(string));
            table.Columns.Add("nidTelegram", typeof(obrevex.protocol.NetIdentDefines.NID_TELEGRAM_Ttag));
            table.Columns.Add("Update", typeof(int));
            table.Columns.Add("PowerCycle", typeof(int));
            return table;
        }

        public static void AddDeviceClassToTable(ref DataTable devTable, ref DeviceData device)
        {
            // Values map one-to-one onto the columns in creation order, for example Index to "No."
            // and PowerCycle to the last column.
            devTable.Rows.Add(  device.Index,
                                device.IP,
                                device.MAC,
                                device.Name,
                                device.StationName,
                                device.SerialNumber,
                                device.ProdDate,
                                device.F_Number,
                                device.IOC_Version,
                                device.UpdateState,
                                device.nidTelegram,
                                device.Update, 
                                device.PowerCycle);
            
        }

        public static void AddTableDataToDeviceClass(ref DataRow devRow, ref DeviceData device)
        {
            // Integer and telegram cells are cast without a null check, so a DBNull in any of them
            // throws InvalidCastException.
            device.Index = (int)devRow["No."];
            device.Update = (int)devRow["Update"];
            device.PowerCycle = (int)devRow["PowerCycle"];
            device.nidTelegram = (obrevex.protocol.NetIdentDefines.NID_TELEGRAM_Ttag)devRow["nidTelegram"];
            // Each string column maps DBNull to an empty string, so a row with no IP yields
            // device.IP == "".
            if (devRow.IsNull("IP")) device.IP = ""; else device.IP = (String)devRow["IP"];
            if (devRow.IsNull("Mac")) device.MAC = ""; else device.MAC = (String)devRow["Mac"];
            if (devRow.IsNull("Name")) device.Name = ""; else device.Name = (String)devRow["Name"];
            if (devRow.IsNull("Pn station name")) device.StationName = ""; else device.StationName = (String)devRow["Pn station name"];
            if (devRow.IsNull("Serial No.")) device.SerialNumber = ""; else device.SerialNumber = (String)devRow["Serial No."];
            if (devRow.IsNull("Production Date")) device.ProdDate = ""; else device.ProdDate = (String)devRow["Production Date"];
            if (devRow.IsNull("Fw No.")) device.F_Number = ""; else device.F_Number = (String)devRow["Fw No."];
            if (devRow.IsNull("IOC FW")) device.IOC_Version = ""; else device.IOC_Version = (String)devRow["IOC FW"];
            if (devRow.IsNull("Update Status")) device.UpdateState = ""; else device.UpdateState = (String)devRow["Update Status"];
            
        }
    }
}
