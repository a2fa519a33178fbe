using System;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Globalization;
using System.IO.Ports;
using Nevron.Diagram;
using Nevron.Diagram.Shapes;
using Nevron.GraphicsCore;
using Nevron.Dom;
using WeifenLuo.WinFormsUI.Docking;

namespace obrevex.shared
{
	public class CommonFunction
	{
        public struct PPlanNode
        {
            public System.Guid ShapeGuid;
            public string ShapeText;
            public int Sort;
        }

        #region Classvariables

        public Boolean _NextStep = false;
        private const int wiederholen	=	1;
		private const int abbrechen		=	2;
		private const int weiter		=	3;

        #region Configwerte
        public bool TraceOn = true;
        #endregion
        #endregion

        #region Klassenmethoden

        /// <summary>
        /// Diese Funktion gibt alle in einem Objekt hinterlegten Properties zurück
        /// </summary>
        /// <param name="o">zu durchsuchendes Objekt</param>
        /// <returns></returns>
        public string GetPropertyValuesToAnObject(object o)
        {
            string Output = String.Empty;

            // get the public properties of this instance
			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(o))
			{
				Output += string.Format("\r\n{0}={1}", property.Name, property.GetValue(o));
			}
			Type type		=	o.GetType();
			Type[] subTypes =	type.GetNestedTypes();
			if (subTypes != null && subTypes.Length >= 0)
			{
				for (int i = 0; i < subTypes.Length; i++)
					foreach (FieldInfo field in type.GetFields())
						if (field.FieldType == subTypes[i] && field.GetValue(o) != null)
							Output += GetNestedPropertyValues(field.GetValue(o));
			}
			return Output;
        }

		public string GetNestedPropertyValues(System.Object o)
		{
			string Output = String.Empty;

			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(o))
			{
				Output += string.Format("\r\n{0}={1}", property.Name, property.GetValue(o));
			}
			return Output;
		}

        /// <summary>
        /// Sende die Daten (bis der Sender den Job erledigt hat)
        /// </summary>
        /// <param name="socket">Sendesocket</param>
        /// <param name="buffer">zu sendender Datenpuffer</param>
        /// <param name="offset">Offset im Sendepuffer</param>
        /// <param name="size">Größe zu sendender Daten</param>
        /// <param name="timeout">Zeit bis Timeout eintritt in ms</param>
        public void Send(System.Net.Sockets.Socket socket, byte[] buffer, int offset, int size, int timeout)
        {
            int startTickCount      =   Environment.TickCount;
            int sent                =   0;

            do
            {
                // TickCount is a signed int that wraps after about 24.9 days of uptime; near the
                // wrap, startTickCount + timeout overflows and this comparison can fire early or
                // late.
                if (Environment.TickCount > startTickCount + timeout)
                    throw new Exception("Timeout.");
                try
                {
                    // Socket.Send may accept fewer bytes than requested, so the loop advances both
                    // offset and remaining size by the amount actually sent until size bytes are
                    // out.
                    sent           +=   socket.Send(buffer, offset + sent, size - sent, System.Net.Sockets.SocketFlags.None);
                }
                catch (System.Net.Sockets.SocketException ex)
                {
                    // These codes only mean the send buffer is full for now, so after 30 ms the
                    // send is retried, until the timeout check ends the loop.
                    if (ex.SocketErrorCode == System.Net.Sockets.SocketError.WouldBlock ||
                        ex.SocketErrorCode == System.Net.Sockets.SocketError.IOPending ||
                        ex.SocketErrorCode == System.Net.Sockets.SocketError.NoBufferSpaceAvailable)
                    {
                        // socket buffer is probably full, wait and try again
                        Thread.Sleep(30);
                    }
                    else
                        throw ex;  // any serious error occurr
                }
            } while (sent < size);
        }


        /// <summary>
        /// Holt die Information,wie und wo ein Child-Form angezeigt werden soll (floating)
        /// </summary>
        /// <param name="DockState">Angabe Dockstate als String</param>
        /// <returns>Angabe Dockstate als Type</returns>
        public DockState Get_Form_DockState_From_String(string DockState)
        {
            // Comparison is case-insensitive; any unknown text, including an empty string, falls
            // back to DockLeft. A null argument throws NullReferenceException.
            switch (DockState.ToLower())
            {
                case "dockleft":
                    return WeifenLuo.WinFormsUI.Docking.DockState.DockLeft;
                case "dockright":
                    return WeifenLuo.WinFormsUI.Docking.DockState.DockRight;
                case "dockbottom":
                    return WeifenLuo.WinFormsUI.Docking.DockState.DockBottom;
                case "docktop":
                    return WeifenLuo.WinFormsUI.Docking.DockState.DockTop;
                case "document":
                    return WeifenLuo.WinFormsUI.Docking.DockState.Document;
                case "float":
                    return WeifenLuo.WinFormsUI.Docking.DockState.Float;
                default:
                    return WeifenLuo.WinFormsUI.Docking.DockState.DockLeft;
            }
        }

        #region Allgemeine Hilfsfunktionen

        /// <summary>
        /// Alles auf Byte-Arrays Umwandeln
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public byte[] getBytes(object obj)
        {
            try
            {
                // Marshal.SizeOf needs a type with a defined layout; for other objects it throws
                // and the method returns null.
                int size                =   Marshal.SizeOf(obj);
                byte[] temp             =   new byte[size];

                IntPtr temppointer      =   Marshal.AllocHGlobal(size);
                // fDeleteOld is false: the block comes straight from AllocHGlobal, so there is no
                // old content at the target to release.
                Marshal.StructureToPtr(obj, temppointer, false);
                Marshal.Copy(temppointer, temp, 0, size);
                // If StructureToPtr or Copy throws, this line is skipped and the unmanaged block
                // stays allocated.
                Marshal.FreeHGlobal(temppointer);

                return temp;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Alles auf Byte-Arrays Umwandeln
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public byte[] getBytes(object obj, int size)
        {
            try
            {
                // The caller's size must not exceed the marshaled size of obj; the copy reads size
                // bytes from a buffer that StructureToPtr filled only up to the structure's own
                // size.
                byte[] temp =   new byte[size];

                IntPtr temppointer      =   Marshal.AllocHGlobal(size);
                Marshal.StructureToPtr(obj, temppointer, false);
                Marshal.Copy(temppointer, temp, 0, size);
                Marshal.FreeHGlobal(temppointer);

                return temp;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Byte-Arrays in Structs umwandeln
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public object fromBytes(byte[] arr, object obj, int copy_size)
        {
            try
            {
                int size                =   Marshal.SizeOf(obj);

                IntPtr temppointer      =   Marshal.AllocHGlobal(size);
                // copy_size must be at most the structure size and at most arr.Length, or the copy
                // writes past the buffer or throws. Bytes past copy_size stay uninitialized before
                // PtrToStructure reads them.
                Marshal.Copy(arr, 0, temppointer, copy_size);
                // Only obj's type is used; its contents are replaced by a new object built from
                // the bytes.
                obj                     =   Marshal.PtrToStructure(temppointer, obj.GetType());
                Marshal.FreeHGlobal(temppointer);
                return obj;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Byte-Arrays in Structs umwandeln
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public object fromBytes(byte[] arr, int size, object obj, int copy_size)
        {
            try
            {
                IntPtr temppointer      =   Marshal.AllocHGlobal(size);
                Marshal.Copy(arr, 0, temppointer, copy_size);
                object temp             =   Marshal.PtrToStructure(temppointer, obj.GetType());
                Marshal.FreeHGlobal(temppointer);
                return temp;
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// Diese Funktion wandelt einen String in ein Byte Array um
        /// </summary>
        /// <param name="str">von Byte-Arrays in Strings</param>
        /// <returns></returns>
        public byte[] StringToByteArray(string str)
        {
            try
            {
                // Characters outside 7-bit ASCII become '?' with the default ASCII encoder
                // fallback.
                System.Text.ASCIIEncoding encoding      = new System.Text.ASCIIEncoding();
                return encoding.GetBytes(str);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Diese Funktion wandelt einene String in ein Byte Array um
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public byte[] StringToUtf8(string str)
        {
            try
            {
                System.Text.UTF8Encoding encoding       =	new System.Text.UTF8Encoding();
                return encoding.GetBytes(str);
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// Diese Funktion wandelt ein Byte Array in einen String um
        /// </summary>
        /// <param name="arr">zu wandelnder Buffer</param>
        /// <returns></returns>
        public string ByteArrayToString(byte[] arr)
        {
            ASCIIEncoding encoding                  =	new System.Text.ASCIIEncoding();
            try
            {
                // Bytes above 0x7F decode to '?' with the default ASCII decoder fallback.
                return encoding.GetString(arr);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public string ByteArrayToString(byte[] arr, int Offset, int Laenge)
        {
            ASCIIEncoding encoding                  =	new System.Text.ASCIIEncoding();
            try
            {
                return encoding.GetString(arr, Offset, Laenge);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Diese Funktion rechnet Millimeter in Twips um
        /// </summary>
        /// <param name="Millimeter">zu wandelnder Wert</param>
        /// <returns></returns>
        public double Twips(double Millimeter)
        {
            // One millimetre is 1440 / 25.4, about 56.69 twips; the constant rounds this to 56.70.
            // Example: 10 mm -> 567 twips.
            return Millimeter *56.70d;
        }

        /// <summary>
        /// fügt Einträge ins Log
        /// </summary>
        /// <param name="Text">anzuzeigender Eintrag</param>
        /// <param name="status">Returnwert der letzten Operation</param>
        public void NewLogEntry(string Text, bool status, ref RichTextBox LogText)
        {
            //Zeit,welche beim Logeintrag mit davorgesetzt wird
            string EntryTime    =   DateTime.Now.ToString() + "\t\t";
            
            //fügt den vollen String im Log ein
            LogText.AppendText(EntryTime + Text);

            //fügt einen Zeilenumbruch ein
            LogText.AppendText("\r\n");
        }

        /// <summary>
        /// schreibt in die Logdatei
        /// </summary>
        /// <param name="sText">anzuzeigender Text im Log</param>
        /// <param name="ModulKennung">Modulkennung</param>
        public void WriteLogFile(string sText, UInt32 ModulKennung)
        {
            // Month and day are not zero-padded, so 2024-1-11 and 2024-11-1 both give
            // "2024111.log" and share a file.
            string Month    =   DateTime.Now.Month.ToString();
            string Day      =   DateTime.Now.Day.ToString();
            string Year     =   DateTime.Now.Year.ToString();
            //Dateiname der Log-Datei
            string FileName =   @"\" + Year + Month + Day + ".log";
           
            //'true' heißt, immer an die Datei anhängen
            StreamWriter sw =   new StreamWriter(Application.StartupPath + FileName, true);
            // Example line: "<local time>\t0x0000002A\t<text>" for ModulKennung 42. If Write
            // throws, Close is skipped and the file stays open.
            sw.Write(DateTime.Now.ToString() + "\t0x" + ModulKennung.ToString("X8") + "\t" + sText + "\r\n");
            sw.Close();
        }

        /// <summary>
        /// reads a file and writes a byte array
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public byte[] ReadFile(string filePath)
        {
            // Open file for reading
            if (!File.Exists(filePath))
                return null;
            else
            {
                byte[] buff;
                FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                try
                {
                    // The length is cast to int below, so files of 2 GB or more are not supported.
                    long nBytes = fileStream.Length;
                    buff = new byte[nBytes];
                    int nBytesRead;
                    int pos = 0;
                    // Read may return fewer bytes than asked for, so the loop keeps reading until
                    // the buffer is full or Read returns 0.
                    while ((nBytesRead = fileStream.Read(buff, pos, (int) nBytes - pos)) > 0)
                    {
                        pos += nBytesRead;
                    }
                }
                finally
                {
                    fileStream.Close();
                }
                return buff;
            }
        }

        /// <summary>
        /// schreibt in die Logdatei
        /// </summary>
        /// <param name="ErrorNumber">Fehlernummer</param>
        /// <param name="ErrorDescription">anzuzeigender Text im Log</param>
        public void WriteLogFile(UInt32 ErrorNumber, string ErrorDescription)
        {
            string Month    =   DateTime.Now.Month.ToString();
            string Day      =   DateTime.Now.Day.ToString();
            string Year     =   DateTime.Now.Year.ToString();
            //Dateiname der Log-Datei
            string FileName =   @"\" + Year + Month + Day + ".log";
           
            //'true' heißt, immer an die Datei anhängen
            StreamWriter sw =   new StreamWriter(Application.StartupPath + FileName, true);

            // The timestamp uses the current culture's date format, so entries differ between
            // machines.
            string LogTime  =   DateTime.Now.ToString();

            sw.Write(LogTime + "\t0x" + ErrorNumber.ToString("X8") + "\t" + ErrorDescription + "\r\n");

            sw.Close();
        }

        /// <summary>
        /// erstellen der Shapes,welche in der Bausteinbibliothek hinzugefügt werden
        /// </summary>
        /// <param name="ShapeType">aktueller Formtyp</param>
        /// <returns>Form</returns>
        public NMaster CreateLibraryMaster(string name, string helptext, object DeviceClass, string ShapeType)
        {
            NMaster Master = new NMaster();

            // The NMaster created on the line above is immediately replaced.
            Master = new NMaster(CreateShape(DeviceClass, name, helptext, ShapeType), NGraphicsUnit.Millimeter, name, name);

            return Master;
        }

        public NMaster CreateLibraryMaster(string ShowText, Type _Type, string ShapeType)
        {
            NMaster Master = new NMaster();

            // _Type needs a public parameterless constructor, or CreateInstance throws.
            object instance = Activator.CreateInstance(_Type);

            //erstellt ein Image für die Library (also kleiner für den Anzeige-Bereich
            //Shapetype = rectangle = Standard
            PropertyInfo taskImageProperty = _Type.GetProperty("TaskImage");
            // TaskImage must return a Bitmap[] with at least three entries: 0 = list image, 1 =
            // icon, 2 = thumbnail; fewer entries throw here.
            Bitmap[] bmp = new Bitmap[3];
            if (taskImageProperty != null)
            {
                bmp = (Bitmap[])taskImageProperty.GetValue(instance, null);
                // bmp[2] is used both as the shape's image fill and as the master's thumbnail.
                Master = new NMaster(CreateShape(instance, ShowText, bmp[2], ShapeType), NGraphicsUnit.Millimeter, ShowText, ShowText);

                //Image liegt im Array unter postion 0
                Master.ListImage = bmp[0];
                //Icon liegt im Array unter postion 1
                Master.IconImage = bmp[1];
                //Thumbnail liegt im Array unter postion 2
                Master.ThumbnailImage = bmp[2];
            }
            else
                Master = new NMaster(CreateShape(instance, ShowText, "", ShapeType), NGraphicsUnit.Millimeter, ShowText, ShowText);

            return Master;

        }

        public NMaster CreateLibraryMaster(string ShapeText, string AnzeigeText, string Beschreibung, object TagPropertyClass, string ShapeType)
        {
            NMaster Master = new NMaster();
            // ShapeText is not used; AnzeigeText is both the shape text and the master name.
            Master = new NMaster(CreateShape(TagPropertyClass, AnzeigeText, "", ShapeType), NGraphicsUnit.Millimeter, AnzeigeText, Beschreibung);
            return Master;
        }

        public NShape CreateShape(object DeviceClass, string name, string helptext, string ShapeType)
		{
            // create Basic Shape factory
            Nevron.Diagram.Shapes.NBasicShapesFactory factory   =	new NBasicShapesFactory();

            // specify  default shape size
            factory.DefaultSize			=   new NSizeF(15,8)     ;

			// ShapeType is matched case-sensitively; any other value, including "ellipse" in the
			// Bitmap overload, returns null.
			switch (ShapeType)
			{
				case "rectangle":

					// The rectangle is 15 x 15, not the 15 x 8 factory default, because it is
					// built directly and not by the factory.
					NRectangleShape Rect =	new NRectangleShape(0,0,15,15);
					Rect				=	CreatePort(Rect, ContentAlignment.TopCenter, "oben");
					Rect				=	CreatePort(Rect, ContentAlignment.BottomCenter, "unten");
					Rect				=	CreatePort(Rect, ContentAlignment.MiddleLeft, "links");
					Rect				=	CreatePort(Rect, ContentAlignment.MiddleRight, "rechts");
					Rect.Tag			=	DeviceClass;
					Rect.Name			=	helptext;
					Rect.Text			=	name;

					return Rect;

				case "polygon":				
					// The diamond keeps the Left, Top and Bottom ports. Top and Bottom are renamed
					// ObererZweig and UntererZweig so connections can tell the two branches apart
					// by name.
					NShape Rhomb = factory.CreateShape(6);
					NPort port;

					port = (NPort)Rhomb.Ports.GetChildByName("Center");
					Rhomb.Ports.RemoveChild(port);
					port = (NPort)Rhomb.Ports.GetChildByName("Right");
					Rhomb.Ports.RemoveChild(port);
					NPort oben = (NPort)Rhomb.Ports.GetChildByName("Top");
					oben.Name = "ObererZweig";
					NPort unten= (NPort)Rhomb.Ports.GetChildByName("Bottom");
					unten.Name = "UntererZweig";
					Rhomb.Bounds		= new NRectangleF(0, 0, 5, 5);
					Rhomb.Tag			= DeviceClass;
					Rhomb.Text			= name;

					return Rhomb;

				case "circle":

					NShape Circle		= factory.CreateShape(3);
					NAbilities Protection	= Circle.Protection;
					// In-place text editing is switched on for circles only; Protection is read,
					// changed and written back so the change takes effect.
					Protection.InplaceEdit	= true;
					Circle.Protection		= Protection;

					Circle.Tag			=	DeviceClass;
					Circle.Text			=	name;
					
					return Circle;

				case "ellipse":

					NShape Ellipse		=	factory.CreateShape(2);
					Ellipse.Tag			=	DeviceClass;
					Ellipse.Text		=	name;
					return Ellipse;
			}

			return null;
		}

        public NShape CreateShape(object DeviceClass, string ShowText, string ShapeType, float x, float y, float height, float width)
        {
            // create Basic Shape factory
            Nevron.Diagram.Shapes.NBasicShapesFactory factory = new NBasicShapesFactory();

            // specify  default shape size
            factory.DefaultSize = new NSizeF(15, 8);

            switch (ShapeType)
            {
                case "rectangle":

                    // The constructor takes width before height, while this method's parameters
                    // list height before width.
                    NRectangleShape Rect =	new NRectangleShape(x, y, width, height);
                    Rect				=	CreatePort(Rect, ContentAlignment.TopCenter, "oben");
                    Rect				=	CreatePort(Rect, ContentAlignment.BottomCenter, "unten");
                    Rect				=	CreatePort(Rect, ContentAlignment.MiddleLeft, "links");
                    Rect				=	CreatePort(Rect, ContentAlignment.MiddleRight, "rechts");
                    Rect.Tag			=	DeviceClass;
                    Rect.Text			=	ShowText;

                    return Rect;

                case "polygon":
                    // The diamond ignores width and height and is always 5 x 5 at (x, y); the
                    // circle ignores all position and size arguments.
                    NShape Rhomb = factory.CreateShape(6);
                    NPort port;

                    port = (NPort)Rhomb.Ports.GetChildByName("Center");
                    Rhomb.Ports.RemoveChild(port);
                    port = (NPort)Rhomb.Ports.GetChildByName("Right");
                    Rhomb.Ports.RemoveChild(port);
                    NPort oben = (NPort)Rhomb.Ports.GetChildByName("Top");
                    oben.Name = "ObererZweig";
                    NPort unten = (NPort)Rhomb.Ports.GetChildByName("Bottom");
                    unten.Name = "UntererZweig";
                    Rhomb.Bounds		= new NRectangleF(x, y, 5, 5);
                    Rhomb.Tag			=	DeviceClass;
                    Rhomb.Text			= ShowText;

                    return Rhomb;

                case "circle":

                    NShape Circle			=	factory.CreateShape(3);
                    NAbilities Protection	=	Circle.Protection;
                    Protection.InplaceEdit	=	true;
                    Circle.Protection		=	Protection;

                    Circle.Tag				=	DeviceClass;
                    Circle.Text				=	ShowText;

                    return Circle;

                case "ellipse":

                    NShape Ellipse		=	factory.CreateShape(2);
                    Ellipse.Bounds		=	new NRectangleF(x, y, width, height);
                    Ellipse.Tag			=	DeviceClass;
                    Ellipse.Text		=	ShowText;

                    return Ellipse;
            }

            return null;
        }

        public NShape CreateShape(object DeviceClass, string ShowText, Bitmap Image, string ShapeType)
		{
			switch (ShapeType)
			{
				case "rectangle":
					NRectangleShape Rect				= new NRectangleShape(0,0,5,5);
					Rect.Style							= new NStyle();
					Rect.Style.FillStyle				= new NImageFillStyle(Image);
					Rect.Style.FillStyle.SetTransparencyPercent(50);
					Rect.Style.TextStyle				= new NTextStyle();
					Rect.Style.TextStyle.FontStyle		= new NFontStyle("Arial", 9.0f, System.Drawing.FontStyle.Bold);
					Rect								= CreatePort(Rect, ContentAlignment.TopCenter, "oben");
					Rect								= CreatePort(Rect, ContentAlignment.BottomCenter, "unten");
					Rect								= CreatePort(Rect, ContentAlignment.MiddleLeft, "links");
					Rect								= CreatePort(Rect, ContentAlignment.MiddleRight, "rechts");
					Rect.Tag							=	DeviceClass;
					Rect.Text							=	ShowText;
					return Rect;

				case "polygon":
                    NFlowChartingShapesFactory flowChartingFactory = new NFlowChartingShapesFactory();

                    NShape Rhomb = flowChartingFactory.CreateShape(1);
                    // The port name here is lower-case "center", unlike "Center" in the other
                    // overloads; if no port matches, RemoveChild receives null.
                    NPort port = (NPort)Rhomb.Ports.GetChildByName("center");
                    Rhomb.Ports.RemoveChild(port);
					Rhomb.Style							= new NStyle();
					Rhomb.Style.FillStyle				= new NImageFillStyle(Image);
					Rhomb.Style.FillStyle.SetTransparencyPercent(50);
					Rhomb.Style.TextStyle				= new NTextStyle();
					Rhomb.Style.TextStyle.FontStyle		= new NFontStyle("Arial", 9.0f, System.Drawing.FontStyle.Bold);
					Rhomb.Tag							= DeviceClass;
					Rhomb.Text							= ShowText;
					return Rhomb;

				case "circle":
                    NBasicShapesFactory Factory = new NBasicShapesFactory();
					NShape Circle						= Factory.CreateShape(3);
					Circle.Style						= new NStyle();
					Circle.Style.FillStyle				= new NImageFillStyle(Image);
					Circle.Style.FillStyle.SetTransparencyPercent(50);
					Circle.Style.TextStyle				= new NTextStyle();
					Circle.Style.TextStyle.FontStyle	= new NFontStyle("Arial", 9.0f, System.Drawing.FontStyle.Bold);
					Circle.Tag							= DeviceClass;
					Circle.Text							= ShowText;
					return Circle;
			}

			return null;
		}

		#region Ports erzeugen
		/// <summary>
		/// Adds one dynamic port that sticks to the shape outline at the given alignment. Calling
		/// CreateShapeElements each time is assumed to keep ports already added, since four ports
		/// are added in a row.
		/// </summary>
		private NRectangleShape CreatePort(NRectangleShape NewShape, ContentAlignment PortAlignment, string Name)
		{
			// create a port
			NDynamicPort FlowPort			=	new NDynamicPort(NewShape.UniqueId, PortAlignment, DynamicPortGlueMode.GlueToContour);

			// specify its name
			FlowPort.Name					=	Name;

			// create the port collection of the shape
			NewShape.CreateShapeElements(ShapeElementsMask.Ports);

			// and add the port
			NewShape.Ports.AddChild(FlowPort);

			return NewShape;
		}
		#endregion

        /// <summary>
        /// prüft welches Bit gesetzt ist
        /// </summary>
        /// <param name="BitNumber"></param>
        /// <returns></returns>
        public Boolean CheckBitIsSet(byte b, int BitNumber)
        {
            //prüft ob die Bitnummer gültig ist
            if ( (BitNumber < 8) && (BitNumber > -1) )
            {
                // Example: b = 0x05, BitNumber 2 -> 0x05 & 0x04 = 4 -> true. Bit numbers outside
                // 0..7 give false.
                if ((b & (1 << BitNumber)) > 0) 
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Setzt oder löscht ein Bit
        /// </summary>
        /// <param name="BitNumber"></param>
        public byte SetClearBit(byte b, int BitNumber,Boolean Clear)
        {
            // BitNumber is not range-checked here; values of 8 or more set or clear nothing in the
            // byte.
            if (Clear == false)
                b |= (byte)(1 << BitNumber);
            else
                b &= (byte)(~(1 << BitNumber)&0x00ff); 

            return b;
        }

        /// <summary>
        /// schreibt ein bytearray auf eine Datei
        /// </summary>
        /// <param name="_FileName">Dateiname</param>
        /// <param name="_ByteArray">ByteArray</param>
        /// <returns>OK/NOK</returns>
        public bool ByteArrayToFile(string _FileName, byte[] _ByteArray)
        {
            try
            {
                // Open file for writing
                System.IO.FileStream _FileStream = new System.IO.FileStream(_FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);

                // Writes a block of bytes to this stream using data from
                // a byte array.
                _FileStream.Write(_ByteArray, 0, _ByteArray.Length);

                // close file stream
                _FileStream.Close();
                return true;
            }
            catch(Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the string to a file.
        /// </summary>
        /// <param name="_FileName"> The file to write to.</param>
        /// <param name="_Data"> The string to write.</param>
        /// <returns></returns>
        public bool StringToFile(string _FileName, string _Data)
        {
            try
            {
                // Overwrites the file, writing UTF-8 without a byte-order mark.
                StreamWriter sw = new StreamWriter(_FileName);
                sw.Write(_Data);
                sw.Close();
                return true;
            }
            catch(Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// GetBitmapFromDll
        /// liefert derzeit kein Bitmap (immer null)
        /// </summary>
        /// <param name="LibraryName">Name der DLL</param>
        /// <param name="ImageName">Name des Bitmaps</param>
        /// <returns>Bitmap</returns>
        public Bitmap GetImageFromDll(string LibraryName, string ImageName)
        {
            return null;
        }

        /// <summary>
        /// Lädt ein beliebiges Assembly
        /// </summary>
        /// <param name="_AssemblyName"></param>
        /// <returns></returns>
        public Assembly GetAssemblyByName(string _AssemblyName)
        {
            //Directory of the assemblies (normally this directory)
            string[] _Libraries = GetPPlanLibraries();

            if (_Libraries != null)
            {
                //lade alle in diesem Verzeichnis vorhandenen Assemblies, bis die gewünschte Klasse gefunden wird
                foreach (string _Library in _Libraries)
                {
                    // LoadFile loads each DLL into the process and it cannot be unloaded, so a
                    // search loads every library before the match. A file that is not a valid
                    // assembly throws out of this method.
                    Assembly _CurrentAssembly = Assembly.LoadFile(_Library);
                    // _AssemblyName is compared with the full type name (namespace included),
                    // case-sensitively.
                    if (FindClassInAssembly(_CurrentAssembly, _AssemblyName))
                        return _CurrentAssembly;
                }
            }

            return null;
        }

        /// <summary>
        /// prüfe im einem Assembly wenn eine Klasse mit dem Namen im Assembly befindet
        /// </summary>
        /// <param name="_Assembly"></param>
        /// <param name="_SearchedClassName"></param>
        /// <returns></returns>
        public bool FindClassInAssembly(Assembly _Assembly, string _SearchedClassName)
        {
            // GetTypes throws ReflectionTypeLoadException if any type in the assembly cannot be
            // loaded.
            Type[] _classes = _Assembly.GetTypes();
            for (int i = 0; i < _classes.Length; i++)
                if (_classes[i].FullName == _SearchedClassName)
                    return true;

            return false;
        } 

        /// <summary>
        /// prüfe im einem Assembly wenn eine Klasse mit dem Namen im Assembly befindet und gebe den Type zurück
        /// </summary>
        /// <param name="_Assembly"></param>
        /// <param name="_SearchedClassName"></param>
        /// <returns></returns>
        public Type GetAssemblyType(Assembly _Assembly, string _SearchedClassName)
        {
            Type[] _classes = _Assembly.GetTypes();
            for (int i = 0; i < _classes.Length; i++)
                if (_classes[i].FullName.ToLower() == _SearchedClassName.ToLower())
                    return _classes[i];
            
            return null;
        }

        public Bitmap GetBitmapFromStream(Stream s)
        {
            if (s != null)
                return new System.Drawing.Bitmap(s);
            else
                return null;
        }
        
        /// <summary>
        /// liefert alle DLLs im Bibliotheksverzeichnis
        /// </summary>
        /// <returns></returns>
        public string[] GetPPlanLibraries()
        {
            string PPlanLibrariesFolder = Application.StartupPath + "\\PPlanLibraries\\";
            // See if the folder exists
            try
            {
                // A missing folder makes GetFiles throw, which is turned into null; an empty
                // folder gives an empty array.
                return System.IO.Directory.GetFiles(PPlanLibrariesFolder, "*.dll");
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// vergleicht zwei Dateien anhand ihrer MD5-Prüfsumme
        /// </summary>
        /// <param name="source_file"></param>
        /// <param name="dest_file"></param>
        /// <returns></returns>
        public bool check_md5(string source_file, string dest_file)
        {
            // MD5 is used only to compare whether two files have the same content. If either
            // OpenRead throws, already opened streams are not closed.
            MD5 sourceMd5		=	new MD5CryptoServiceProvider();
            MD5 destMd5    =   new MD5CryptoServiceProvider();
            FileStream sourceStream		=	System.IO.File.OpenRead(source_file);
            FileStream destStream      =   System.IO.File.OpenRead(dest_file);
            byte[] sourceHash			=	sourceMd5.ComputeHash(sourceStream);
            byte[] destHash        =   destMd5.ComputeHash(destStream);
            sourceStream.Close();
            destStream.Close();
            // Both hashes are formatted the same way, so comparing the strings is the same as
            // comparing the bytes.
            string sourceHex			=	BitConverter.ToString(sourceHash).Replace("-","").ToLower();
            string destHex          =   BitConverter.ToString(destHash).Replace("-", "").ToLower();

            if (sourceHex == destHex)
            {
              return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// erstellt eine Nodelist aus der aktuellen Layer
        /// </summary>
        /// <returns></returns>
        public DataTable FillNodeTable(NDrawingDocument Pruefplan)
        {
            //Datenquelle für die Tabelle der Abfolge
            if (Pruefplan != null)
            {
                DataTable _Nodes = new DataTable();
                _Nodes.Columns.Add("guid");
                _Nodes.Columns.Add("beschreibung");

                string[] _NodeRow                   =   new string[2];
                NLayer Layer                        =   Pruefplan.ActiveLayer;
                
                //gehe die aktuelle Layer durch
                for (int i = 0; i < Layer.Nodes.Length; i++)
                {
                    //handelt es sich um ein Rectangle?
                    if (Layer.Nodes[i].ToString() == "RectangleShape")
                    {
                        NShape Shape                =   Layer.Nodes[i] as NShape;
                        _NodeRow[0] = Shape.UniqueId.ToString();
                        _NodeRow[1]                 =   Shape.Text;
                        // The row array is reused because Rows.Add copies the values into a new
                        // row.
                        _Nodes.Rows.Add(_NodeRow);
                    }
                }

                return _Nodes;
            }

            return null;
        }


        /// <summary>
        /// Eine Comport sauber öffnen und schließen
        /// </summary>
        /// <param name="_port">Referenz,bzw. Zeiger auf den Port</param>
        /// <param name="Function">0=Close  1=Open</param>
        /// <returns></returns>
        public bool OPEN_CLOSE_COMPORT(ref System.IO.Ports.SerialPort _port, byte Function)
        {
            try
            {
                // Function 1 opens, 0 closes; both do nothing if the port is already in that
                // state. Any other value returns false.
                if (1 == Function)
                {
                    if (!_port.IsOpen)
                        _port.Open();
                    return true;
                }
                else if (0 == Function)
                {
                    if (_port.IsOpen)
                        _port.Close();
                    return true;
                }
                else
                    System.Diagnostics.Debug.Assert(true, "Falscher Funktionsaufruf : " + Function.ToString("X2"));
                return false;
            }
            catch(System.Exception)
            {
                return false;
            }
        }

        #region Konvertierungsfunktionen
        /// <summary>
        /// Input is always read as hex, even without "0x": "10" gives 16. Every "0x" in the string
        /// is removed, not just a leading one. Parse throws on bad input.
        /// </summary>
        public byte StringToUInt8(String s)
        {
            //wenn es sich um einen hex-wert handelt,dann entferne die 0x
            if (s.IndexOf("0x") >= 0)
                s = s.Replace("0x", "");

            return Byte.Parse(s, System.Globalization.NumberStyles.HexNumber);

        }

        public UInt16 StringToUInt16(String s)
        {
            //wenn es sich um einen hex-wert handelt,dann entferne die 0x
            if (s.IndexOf("0x") >= 0)
                s = s.Replace("0x", "");

            return UInt16.Parse(s, System.Globalization.NumberStyles.HexNumber);
        }

        private UInt32 StringToUInt32(String s)
        {
            //wenn es sich um einen hex-wert handelt,dann entferne die 0x
            if (s.IndexOf("0x") >= 0)
                s = s.Replace("0x", "");

            return UInt32.Parse(s, System.Globalization.NumberStyles.HexNumber);
        }
        #endregion




        public byte[] NegateByteArray(byte[] Array)
        {
            for (int i = 0; i < Array.Length; i++)
                Array[i] = (byte)(~(Array[i] & 0x00ff));

            return Array;
        }

        public UInt32 GetObjectSize(object obj)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            // The result is the BinaryFormatter stream length, including type metadata, not the
            // object's in-memory size. obj must be [Serializable].
            formatter.Serialize(stream, obj);
            long Size = stream.Length;
            stream.Dispose();
            return (UInt32)Size;
        }

        /// <summary>
        /// get actual week number Monday-Sunday
        /// </summary>
        /// <returns>actual week number</returns>
        public int GetCalendarWeek(DateTime date)
        {
            CultureInfo ci              =   CultureInfo.CurrentCulture;
            Calendar cal                =   ci.Calendar;

            // Uses the current culture's week rule and first day of week, so the same date can
            // give different numbers on machines with different regional settings.
            int KW                      =   cal.GetWeekOfYear(date, ci.DateTimeFormat.CalendarWeekRule, ci.DateTimeFormat.FirstDayOfWeek);
            
            // Week 53 is reported as week 1 when the date one week later falls in week 2 of the
            // following year, i.e. when the last days of the year already belong to the next
            // year's first week.
            if (KW > 52)
            {
                date                    =   date.AddDays(7);
                int addedKW             =   cal.GetWeekOfYear(date, ci.DateTimeFormat.CalendarWeekRule, ci.DateTimeFormat.FirstDayOfWeek);

                if (addedKW == 2)
                    KW                  =   1;
            }

            return KW;
        }

        /// <summary>
        /// File to byte[]
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public byte[] FileToByteArray(string fileName)
        {
            byte[] buff = null;
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);
            // The length is taken from FileInfo rather than the stream; ReadBytes returns fewer
            // bytes if the file shrinks in between. If ReadBytes throws, the reader is not closed.
            long numBytes = new FileInfo(fileName).Length;
            buff = br.ReadBytes((int)numBytes);
            br.Close();
            return buff;
        }


        /// <summary>
        /// Creates a Telsarel Serial Number 
        /// </summary>
        /// <param name="weidSerial">The Value of the serial number passed by reference</param>
        /// <param name="lastSerialDate">Date of last serial number</param>
        /// <param name="lastSerialCounter">last serial counter value</param>
        /// <param name="productCode">Telsarel Product Code</param>
        public void CreateTelsarelSerialNummer(ref string weidSerial, DateTime lastSerialDate, 
                                                  ref int lastSerialCounter, string productCode)
        {
            // Letters in Alphapet
            string[] AlphabetErsterTeil = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "O", "N", "D" };
            string[] AlphabetZweiterTeil = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };

            // Get Date
            int myMonth = lastSerialDate.Month;

            int aktMonth = System.DateTime.Now.Month;
            int aktYear = System.DateTime.Now.Year - 2000;

            // Year letters from years since 2000: first letter is the quotient by 26, second the
            // remainder. Example: 2025 gives 25, so 25 / 26 = 0 -> "A" and 25 - 0 = 25 -> "Z",
            // giving "AZ". The first index passes 25 from year 2676 on and then throws
            // IndexOutOfRangeException.
            int buchstabenNr = aktYear / 26;

            // First serial value
            weidSerial += AlphabetZweiterTeil[buchstabenNr];

            buchstabenNr = aktYear / 26;
            // Same as aktYear % 26; the quotient is recomputed because buchstabenNr was already
            // consumed for the first letter.
            buchstabenNr = aktYear - (buchstabenNr * 26);

            // Second serial value
            weidSerial += AlphabetZweiterTeil[buchstabenNr];

            //Third serial value
            buchstabenNr = aktMonth - 1;

            // Month letter: aktMonth - 1 is 0..11, and the table has exactly 12 entries, so months
            // 1-9 map to their digit and 10, 11, 12 map to "O", "N", "D".
            weidSerial += AlphabetErsterTeil[buchstabenNr];

            // Forth serial value
            weidSerial += "X";

            // Fifth serial value
            weidSerial += productCode;

            // The serial value preset
            if (myMonth != aktMonth)
            {
                // Counter restarts at 1 only when the month of lastSerialDate differs from the
                // current month. Only the month is compared, so the same month in another year
                // continues counting.
                weidSerial += "00001";
                lastSerialCounter = 1;
            }

            // The following serial values
            else
            {
                // increment serial counter
                lastSerialCounter += 1;

                // create string with leading zeros
                string myCounter = lastSerialCounter.ToString();

                // Left-pads the counter to five digits, e.g. 42 -> "00042". Counters of 100000 or
                // more are appended unpadded, so the serial grows by a character.
                while (myCounter.Length < 5)
                {
                    myCounter = "0" + myCounter;
                }

                // Add counter to serial string
                weidSerial += myCounter;
            }
        }

        /// <summary>
        /// Erstellt aus der Original-Seriennummer eine Hex-Seriennummer (Hardwarerevision + 4 Byte Seriennummer)
        /// </summary>
        /// <param name="originalSerialNumber"></param>
        /// <returns></returns>
        public string CreateWelvoNiaSecMemSerialNumber(string originalSerialNumber)
        {
            // Hardwarerevision als Hex-Wert
            string HardwareRev = originalSerialNumber.Substring(0, 2);
            // The first two characters must be decimal digits 0..255; Convert.ToByte throws
            // otherwise. Example: "07" -> "07", "12" -> "0C".
            HardwareRev = System.Convert.ToByte(HardwareRev).ToString("X2");

            // Anteil Seriennummer
            string serialNr = originalSerialNumber.Substring(4);
            // Characters 2 and 3 are skipped; the rest must parse as a decimal UInt32 or the call
            // throws.
            UInt32 result = System.Convert.ToUInt32(serialNr);

            // 4Bytes abtrennen und umdrehen
            Byte[] arr = System.BitConverter.GetBytes(result);
            // BitConverter gives little-endian bytes on this platform; reversing gives big-endian,
            // so the hex text reads most significant byte first. Example: prefix "12", serial 1000
            // -> "0C000003E8".
            Array.Reverse(arr);

            // Hardwarerevision dazufügen
            string serialNumber = HardwareRev;

            // seriennummer aus einzelnen byte zusammenbauen
            for (int i = 0; i < arr.Length; i++)
                serialNumber += arr[i].ToString("X2");

            return serialNumber;
        }


        /// <summary>
        /// Kürzt einen Dateinamen auf das Format 8.3
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public string Get83FileName(string fileName)
        {
            string firstName = "";
            string lastName = "";

            // Needs exactly one dot. No dot makes parts[1] throw IndexOutOfRangeException; more
            // than one dot returns null. Example: "longfilename.text" -> "longfile.tex".
            string[] parts = fileName.Split('.');

            if (parts.Length > 2)
                return null;

            firstName = parts[0].Substring(0, Math.Min(8, parts[0].Length));
            lastName = parts[1].Substring(0, Math.Min(3, parts[1].Length));

            return firstName + "."  + lastName;
        }
        #endregion
        #endregion
    }
}
