/*
 * Holds the shared state of one test run in settable properties, which other code reads and
 * writes. This state covers test results, report settings, product and order data, device and
 * driver handles, and communication clients (serial, UDP, Modbus, telnet). The constructor sets
 * one counter. A private handler appends timestamped lines to the LOGOUTPUT text.
 */
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using EasyModbus;
using obrevex.driver;
using obrevex.protocol;
using System;
using System.Collections.Generic;

namespace obrevex.shared
{
    public class PlcMarker
    {
        public PlcMarker()
        {
            // forNextCounter is the only member set explicitly. Lists, arrays, strings and client
            // objects stay null, and bool and numeric members stay false or zero, until a caller
            // assigns them.
            forNextCounter = 0;
        }

        /// <summary>
        /// This is null until assigned, so a caller must create the list before adding results. The
        /// same holds for reportData and listNHST.
        /// </summary>
        public List<Object> fbgResults { get; set; }
        /// <summary>
        /// This public field is separate from the fbgResultState auto-property, which has its own
        /// hidden backing field. Setting this field to true does not change the property, which
        /// starts as false.
        /// </summary>
        public bool _fbgResultState = true;

        public bool fbgResultState { get; set; }

        private int _ErrorCounter = 0;
        /// <summary>
        /// This wraps _ErrorCounter without checks, so any value, including a negative one, is
        /// stored as given. It starts at 0.
        /// </summary>
        public int ErrorCounter
        {
            get { return _ErrorCounter; }
            set { _ErrorCounter = value; } 
        }

        public bool overallResult { get; set; }

        public string testStation { get; set; }
        public string testType { get; set; }

        public int forNextCounter { get; set; }

        public bool externalReport { get; set; }

        public string reportPath { get; set; }

        public string reportName { get; set; }

        public List<string> reportData { get; set; }

        public string usedI2CDevice1 { get; set; }
        public string usedI2CDevice2 { get; set; }
        public string usedI2CDevice3 { get; set; }

        public uint handleIOW24Device1 { get; set; }
        public uint handleIOW24Device2 { get; set; }
        public uint handleIOW24Device3 { get; set; }

        public uint handleDVSDevice1 { get; set; }
        public uint handleDVSDevice2 { get; set; }
        public uint handleDVSDevice3 { get; set; }

        public uint handleNxtransDriver { get; set; }

        public NHSTDevice NHST1 { get; set; }
        public NHSTDevice NHST2 { get; set; }
        public NHSTDevice NHST3 { get; set; }

        public List<NHSTDevice> listNHST { get; set; }

        /// <summary>
        /// nuint takes the platform pointer width, unlike the uint handles above, so this value is
        /// 32 or 64 bits depending on the process.
        /// </summary>
        public nuint handleNetAna { get; set; }

        public string heaPath { get; set; }

        public uint CifxDriver { get; set; }
        public uint handleCifX0 { get; set; }
        public uint handleCifX1 { get; set; }
        public uint handleCifX2 { get; set; }

        public bool suppressError { get; set; }

        public SerialPort serialPortEALoad { get; set; }
        public string lastLoadValue { get; set; }

        public bool TraceLog { get; set; }
        public string TraceLogFile { get; set; }
        public string BoardName { get; set; }
        public uint BoardID { get; set; }

        public string Treiber { get; set; }
        public string MaterialNummer { get; set; }
        public string SERIALNUMMER { get; set; }
        public string OEM_SERIAL { get; set; }
        public string OEM_ProductCode { get; set; }
        public string MacId { get; set; }
        public string TestNummer { get; set; }
        public string AuftragNummer { get; set; }
        public string MonDat { get; set; }
        public string HwRel { get; set; }
        public string SwRel { get; set; }
        public string Maktxt { get; set; }
        public string HwRev { get; set; }
        public string LfdNr { get; set; }
        public string SwRev { get; set; }
        public string Barcode { get; set; }
        public bool STATUS { get; set; }
        public int ERROR { get; set; }
        public uint AuthCode { get; set; }
        public bool Trace { get; set; }
        public bool FactoryResetNecessary { get; set; }

        public uint netHostDriverHandel { get; set; }
        public uint netHostChannelHandle { get; set; }
        public string[] FileName { get; set; }
        public int AnzahlFiles { get; set; }
        public string[] Versionen { get; set; }
        public bool[] UpdateAvailable { get; set; }
        public byte[] CifDataSnd { get; set; }
        public byte[] CifDataRcv { get; set; }
        public string PPlan { get; set; }
        
        public bool PruefStatus { get; set; }
        public string PruefDatum { get; set; }
        public string PruefPlatzNummer { get; set; }
        public Int32 LastPruefTask { get; set; }

        public string PruefTyp { get; set; }

        public string LOGOUTPUT { get; set; }

        /// <summary>
        /// Only references are held here. Nothing in this class opens, binds, connects or disposes
        /// the serial port, UDP, Modbus or telnet clients.
        /// </summary>
        public UdpClient UDPSend { get; set; }
        public IPEndPoint RemoteEndPoint{get; set;}

        public UdpClient UDPReceive{ get; set; }

        public ModbusClient modbusClient { get; set; }

        public TelNetFunction telNetClient { get; set; }


        /// <summary>
        /// The body is empty, so a call returns without writing any trace output.
        /// </summary>
        public void TraceMessage(string text)
        {
        }

        /// <summary>
        /// Appends one line to LOGOUTPUT, built from the current time in the culture's default
        /// format, tab spacing, and the message with the new value. For example, true gives
        /// "...neuer Wert: True" ending in CR LF. A null LOGOUTPUT counts as empty in string
        /// concatenation, so the first call leaves just that line.
        /// </summary>
        private void FentavoEventHandler_OnPruefungGesamtergebnisChange(bool NewValue)
        {
                LOGOUTPUT +=  DateTime.Now.ToString() + "\t      " + string.Format("\tDas Gesamtprüfergebnis wurde geändert! neuer Wert: {0}\r\n", NewValue);
          
        }
    }
    
}
