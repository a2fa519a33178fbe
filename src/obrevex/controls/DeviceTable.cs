/*
 * Builds the DataTable that lists devices and copies data between DeviceData objects and its rows.
 * CreateDeviceTable fixes the column names and order, AddDeviceClassToTable fills a new row by
 * position in that order, and AddTableDataToDeviceClass reads a row back by column name.
 */
using obrevex.shared;
using System;
using System.Data.SqlClient;
using System.Linq;

namespace obrevex.controls
{
    public static class DeviceTable
    {
        /// <summary>
        /// Column order matters: AddDeviceClassToTable passes values by position, so inserting or
        /// moving a column here shifts every later value into the wrong column.
        /// </summary>
        public static System.Data.DataTable CreateDeviceTable()
        {
            System.Data.DataTable table = new System.Data.DataTable();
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
            table.Columns.Add("Credentials", typeof(string));
            return table;
        }

        public static void AddDeviceClassToTable(ref System.Data.DataTable devTable, ref DeviceData device)
        {
            // Thirteen values go into fourteen columns, so the last column, Credentials, is left
            // null in each new row.
            devTable.Rows.Add(new object[]
                    {device.Index,device.IP, device.MAC, device.Name, device.StationName, device.SerialNumber, device.ProdDate,
                               device.F_Number, device.IOC_Version, device.UpdateState, device.nidTelegram,
                               device.Update, device.PowerCycle});
        }

        public static void AddTableDataToDeviceClass(ref System.Data.DataRow devRow, ref DeviceData device)
        {
            // The int and telegram columns are cast directly, so a null in any of them throws
            // InvalidCastException; the string columns below are checked for null first.
            device.Index = (int)devRow["No."];
            device.Update = (int)devRow["Update"];
            device.PowerCycle = (int)devRow["PowerCycle"];
            device.nidTelegram = (obrevex.protocol.NetIdentDefines.NID_TELEGRAM_Ttag)devRow["nidTelegram"];
            // Each null string cell becomes an empty string, so the device never carries null in
            // these fields.
            if (devRow.IsNull("IP"))
                device.IP = "";
            else
                device.IP = (string)devRow["IP"];
            if (devRow.IsNull("Mac"))
                device.MAC = "";
            else
                device.MAC = (string)devRow["Mac"];
            if (devRow.IsNull("Name"))
                device.Name = "";
            else
                device.Name = (string)devRow["Name"];
            if (devRow.IsNull("Pn station name"))
                device.StationName = "";
            else
                device.StationName = (string)devRow["Pn station name"];
            if (devRow.IsNull("Serial No."))
                device.SerialNumber = "";
            else
                device.SerialNumber = (string)devRow["Serial No."];
            if (devRow.IsNull("Production Date"))
                device.ProdDate = "";
            else
                device.ProdDate = (string)devRow["Production Date"];
            if (devRow.IsNull("Fw No."))
                device.F_Number = "";
            else
                device.F_Number = (string)devRow["Fw No."];
            if (devRow.IsNull("IOC FW"))
                device.IOC_Version = "";
            else
                device.IOC_Version = (string)devRow["IOC FW"];
            if (devRow.IsNull("Update Status"))
                device.UpdateState = "";
            else
                device.UpdateState = (string)devRow["Update Status"];
        }
    }
}
