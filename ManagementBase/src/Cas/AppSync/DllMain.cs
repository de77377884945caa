/*
 * Connects a native Windows program to a dispatcher service. The program calls static methods with
 * window handles, strings and byte buffers. Results come back as integer codes, as out strings, or
 * as window messages sent with SendMessage. Pairing runs in a fixed order: RequestTAN or
 * RequestTAN3, then polling GetPairingStatus, then GetAuth or GetAuth2 to get a 50-byte blob,
 * which later sessions pass back through SetAuthParam or SetAuthParam2 to restore DeviceIdDesktop,
 * DeviceIdMobil and PasswordDesktop. Content calls (queue downloads, queries, status updates,
 * uploads) build a fresh DispatcherClient per call from those static values, so the auth data must
 * be set first. All state is static and shared by every caller, and the only background work is
 * one upload thread.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json;
using System.Threading;
using System.Linq;
using System.IO;
using System.Data;
using System.Reflection;

using CASLib.Network;
using System.Security.Cryptography;

using ManagementBase.Data;

namespace Cas.AppSync
{
	/// <summary>
	/// Every member is static, so a process holds exactly one pairing, one set of credentials and
	/// one upload slot; DokumentationMd5 and UploadWorker are the only instance types.
	/// </summary>
	public class CasAppSync
	{
		#region WM_... Konstanten: entsprechen denen im Win32-Programm
		/// <summary>
	    /// Konstante Wert &apos;1024&apos;
	    /// </summary>
	    public const uint WM_USER = 0x0400;
	    /// <summary>
	    /// Konstante Wert &apos;1070&apos;
	    /// </summary>
	    public const uint WM_MESSAGE = WM_USER + 46;
	    /// <summary>
	    /// Konstante Wert &apos;1071&apos;
	    /// </summary>
	    public const uint WM_NEUE_DOKUMENTATION = WM_MESSAGE + 1;
	    /// <summary>
	    /// Konstante Wert &apos;1072&apos;
	    /// </summary>
	    public const uint WM_KEY_VALUE = WM_NEUE_DOKUMENTATION + 1;
	    /// <summary>
	    /// Konstante Wert &apos;1073&apos;
	    /// </summary>
	    public const uint WM_ARRAY_ELEMENT = WM_KEY_VALUE + 1;
		#endregion

		#region private Member
		/// <summary>
		/// Result of the last successful requestTANWorker; GetAuth serializes it, ClosePairing
		/// clears it, and it stays null until a TAN request gets through RequestPairing.
		/// </summary>
		private static Pairing pairing;
		/// <summary>
		/// Client of the most recent pairing request, polled by GetPairingStatus; calling that
		/// before any RequestTAN dereferences null, which the worker turns into -1.
		/// ReceiveInitialPairingDevice also replaces it.
		/// </summary>
		private static DispatcherClient pairingClient;
		/// <summary>
		/// TAN from the last successful requestTANWorker, reused by getPairingStatusWorker;
		/// ClosePairing leaves it in place.
		/// </summary>
		private static int pairingTan;
		/// <summary>
		/// Window passed to the last RequestTAN, where GetPairingStatus reports its errors;
		/// IntPtr.Zero suppresses those messages.
		/// </summary>
		private static IntPtr lastHwnd;
		/// <summary>
		/// Default dispatcher base URL. setUrl replaces it, and because clients are built per call,
		/// the new value applies from the next call on.
		/// </summary>
		private static string _urlDrehscheibe = "https://dispatcher.example/dispatcher-webapp";

		/// <summary>
		/// Single upload slot: this field and _uploadWorker are set by UploadFileAsync and cleared
		/// by GetAsyncUploadStatus(true) or AbortAsyncUpload. While either is non-null, no new
		/// asynchronous upload starts.
		/// </summary>
		private static Thread _uploadThread = null;
		private static UploadWorker _uploadWorker = null;
		/// <summary>
		/// setTimeout applies this to each newly created client only when it is greater than zero,
		/// so 0 or a negative value keeps the client's own default.
		/// </summary>
		private static int _timeoutInMilliseconds = 0;
		#endregion

		/// <summary>
		/// Tells setTimeout which kind of client it configures; all three kinds receive the same
		/// stored timeout.
		/// </summary>
		private enum TimeoutContext
		{
			tcPairing = 1,
			tcContentDesktop = 2,
			tcContentMobile = 3
		}

		#region Deviceid und Channel
	    /// <summary>
	    /// Die IDs, die Desktop und Telefon im Rahmen der Kopplung eindeutig identifizieren.
	    /// </summary>
	    public static Guid DeviceIdDesktop { get; set; }
	    public static Guid DeviceIdMobil { get; set; }
	    /// <summary>
	    /// Das Passwort (aus der Kopplung), mit dem sich die DeviceIdDesktop authentifiziert.
	    /// </summary>
	    public static string PasswordDesktop { get; set; }
	    /// <summary>
	    /// Der Channel, welcher beim Kontakt mit der Drehscheibe benutzt wird.
	    /// </summary>
	    public static string Channel { get; set; }
	    /// <summary>
	    /// Die URL der Drehscheibe, im Format https://host:port[/{path}].
	    /// </summary>
	    public static string UrlDrehscheibe { get { return _urlDrehscheibe; } set { _urlDrehscheibe = value; } }
		#endregion

		#region API on UrlDrehscheibe

		/// <summary>
		/// Setzt die URL per Zeichenkette.
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public static int setUrl([MarshalAs(UnmanagedType.LPWStr)]string s)
		{
			// Not validated; a malformed URL surfaces only when the next DispatcherClient is
			// created or used, and the method always returns 0.
			UrlDrehscheibe = s;

		    return 0;
		}

		/// <summary>
		/// Retourniert die URL in UrlDrehscheibe per Zeichenkette.
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public static int getUrl([MarshalAs(UnmanagedType.BStr)]out string s)
		{
			s = UrlDrehscheibe;

			return 0;
		}

		/// <summary>
		/// Setzt den Timeout für die Verbindungen zur Drehscheibe.
		/// </summary>
		/// <param name="milliseconds">Gewünschter Timeoutwert in ms, 0 = ignorieren, sonst Übernahme.</param>
		public static void SetNetworkTimeout(int milliseconds)
		{
			// Only stored; clients created later pick it up in setTimeout, while an existing
			// pairingClient keeps the value it was built with.
			_timeoutInMilliseconds = milliseconds;
		}
		#endregion

		/// <summary>
		/// Retourniert die entsprechende DeviceId (bedient folgender Aufzählung): 
        /// DeviceIdDesktop = 0,
        /// DeviceIdMobil = 1.
		/// </summary>
		/// <param name="initiatorOInitiant">Wert 0 oder 1.</param>
		/// <param name="guid">Die DeviceId als String.</param>
		/// <returns>OK = 0, else negative Fehlercodes.</returns>
		public static int GetDeviceId([MarshalAs(UnmanagedType.I4)]int initiatorOInitiant, [MarshalAs(UnmanagedType.BStr)] out string guid)
		{
			// Preset so the out string is defined even when the index is rejected with -1.
			guid = "";

			switch (initiatorOInitiant)
			{
				case 0: // DeviceIdDesktop
					// Before SetAuthParam or SetAuthParam2 has run, this is the text of
					// Guid.Empty.
					guid = DeviceIdDesktop.ToString();
					break;
				case 1: // DeviceIdMobil
					guid = DeviceIdMobil.ToString();
					break;
				default:
					return -1; // Ungültiger Wert (für Initiator)
			}

			return 0;
		}

		/// <summary>
		/// SendMessage blocks until the target window procedure has handled the message, which is
		/// why the senders below can free their unmanaged strings right after the call returns.
		/// </summary>
		[DllImport("user32.dll")]
		static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Used by saveInfo to write the .qei files in INI format.
        /// </summary>
        [DllImport("kernel32.DLL")]
        static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

	    /// <summary>
	    /// Schickt eine Mitteilung an das Fenster des Windows-Programms.
	    /// </summary>
	    /// <param name="hWnd"></param>
	    /// <param name="msg"></param>
	    /// <returns>Ergebnis von SendMessage, im Fehlerfall -1.</returns>
	    public static int Message(IntPtr hWnd, string msg)
		{
			try
			{
				// Copies the text into unmanaged UTF-16 memory so the window procedure receives a
				// wide-character pointer in lParam; that pointer is valid only during the
				// SendMessage call.
				IntPtr msgWide = Marshal.StringToHGlobalUni(msg);
				IntPtr res = SendMessage(hWnd, WM_MESSAGE, IntPtr.Zero, msgWide);
				Marshal.FreeHGlobal(msgWide);

				// The window procedure's reply is passed back unchanged, so the -1 from the catch
				// cannot be told apart from a window that itself answers -1.
				return res.ToInt32();
			}
			catch (Exception /*e ignored*/)
			{
				return -1;
			}
		}

		/// <summary>
		/// Announces one document to the window, with md5 in wParam and dokName in lParam, the
		/// reverse of the key-in-wParam order of SendKeyValue. Returns 0 whatever the window
		/// answers, and -1 only if marshaling or sending throws.
		/// </summary>
		public static int SendeNeueDokumentation(IntPtr hWnd, string dokName , string md5)
		{
            try
            {
                IntPtr dokNameWide = Marshal.StringToHGlobalUni(dokName);
                IntPtr md5Wide = Marshal.StringToHGlobalUni(md5);
                SendMessage(hWnd, WM_NEUE_DOKUMENTATION, md5Wide, dokNameWide);
                Marshal.FreeHGlobal(dokNameWide);
                Marshal.FreeHGlobal(md5Wide);

                return 0;
            }
            catch (Exception /*e ignored*/)
            {
                return -1;
            }
			
		}

		public static int SendeArrayElement(IntPtr hWnd, string arrayName)
		{
            try
            {
                // A null name sends the closing marker with lParam zero; Object2Prog sends one
                // opening and one closing message around each list element.
                if (arrayName == null)
                {
                    SendMessage(hWnd, WM_ARRAY_ELEMENT, IntPtr.Zero, IntPtr.Zero);
                }
                else
                {
                    IntPtr valWide = Marshal.StringToHGlobalUni(arrayName);
                    SendMessage(hWnd, WM_ARRAY_ELEMENT, IntPtr.Zero, valWide);
                    Marshal.FreeHGlobal(valWide);
                }

                return 0;
            }
            catch (Exception /*e ignored*/)
            {
                return -1;
            }
						
		}

        /// <summary>
        /// Sends one property, with the key in wParam and the value in lParam, both as UTF-16
        /// pointers freed after the blocking send; returns 0 regardless of the window's reply.
        /// </summary>
        public static int SendKeyValue(IntPtr hWnd, string key, string val)
		{
            try
            {
                IntPtr keyWide = Marshal.StringToHGlobalUni(key);
                IntPtr valWide = Marshal.StringToHGlobalUni(val);
                SendMessage(hWnd, WM_KEY_VALUE, keyWide, valWide);
                Marshal.FreeHGlobal(keyWide);
                Marshal.FreeHGlobal(valWide);
                return 0;
            }
            catch (Exception /*e ignored*/)
            {
                return -1;
            }
					
		}

		/// <summary>
		/// Initialisiert die .Net-Dll und muss vor einem Pairing aufgerufen werden.
		/// Dieser Aufruf
		/// - registriert das Laden von Assemblies aus dem Verzeichnis der DLL und
		/// - hinterlegt den ConnectionString für Massive.
		/// </summary>
		/// <param name="connectstr"></param> 
		public static void InitDll([MarshalAs(UnmanagedType.LPWStr)] string connectstr)
		{
			var domain = AppDomain.CurrentDomain;
			// The handler lets assemblies that normal probing cannot find load from this DLL's own
			// folder, which is why InitDll has to come before pairing.
			domain.AssemblyResolve += LoadFromSameFolder;

			// Stored process-wide in Massive.ConnectConfiguration for later database access.
			Massive.ConnectConfiguration.ConnectionString = connectstr;
		}

		/// <summary>
		/// Maps a failed load to the simple assembly name plus .dll beside the executing assembly;
		/// for example, a full name starting with Foo becomes Foo.dll in that folder. Returning
		/// null lets the runtime report the failure as usual.
		/// </summary>
		private static Assembly LoadFromSameFolder(object sender, ResolveEventArgs args)
		{
			string folderPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			string assemblyPath = Path.Combine(folderPath, new AssemblyName(args.Name).Name + ".dll");
			if (!File.Exists(assemblyPath)) return null;
			return Assembly.LoadFrom(assemblyPath);
		}

        /// <summary>
        /// Liest die "gepairten" 50 Bytes ein, aus denen DeviceIds und Passwort übernommen werden.
        /// </summary>
        ///  <param name="channel">Channelindikator</param>
        /// <param name="auth">Die 50 Bytes</param>
        public static void SetAuthParam([MarshalAs(UnmanagedType.LPWStr)] string channel, 
			[MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 50)] byte[] auth)
		{    
			// auth must hold at least the 50 bytes produced by GetAuth; a shorter array makes
			// GetAuthData throw, and the exception is not caught here.
			setAuthParamWorker(channel, auth);
        }

        /// <summary>
        /// Liest die "gepairten" 50 Bytes als Base64-String ein.
        /// </summary>
        /// <param name="channel">Channelindikator</param>
        /// <param name="authBase64">Die 50 Bytes als Base64-String.</param>
        public static void SetAuthParam2([MarshalAs(UnmanagedType.LPWStr)] string channel, [MarshalAs(UnmanagedType.LPWStr)] string authBase64)
        {
            // Convert.FromBase64String throws on malformed text; the 68-character text from
            // GetAuth2 decodes back to the 50 bytes.
            byte[] buffer = Convert.FromBase64String(authBase64);
            setAuthParamWorker(channel, buffer);
        }

        /// <summary>
        /// Restores the session identity from a GetAuth blob: Channel is taken as given,
        /// InitiatorId becomes DeviceIdDesktop, InitiandId becomes DeviceIdMobil and the stored
        /// password becomes PasswordDesktop. CreateClient and CreateClientMobil build their
        /// credentials from these values.
        /// </summary>
        private static void setAuthParamWorker(string channel, byte[] auth)
        {
			Channel = channel;
			Pairing p = GetAuthData(auth);

			DeviceIdDesktop = p.InitiatorId;
			DeviceIdMobil = p.InitiandId;

			PasswordDesktop = p.Password;
        }


		/// <summary>
		/// Uses the fixed pairing credentials, not PasswordDesktop, so it works before any auth
		/// data has been set.
		/// </summary>
		protected static DispatcherClient CreateForPairing(string channel)
		{
			DispatcherClient client = DispatcherClient.CreateForPairing(
				// url
				UrlDrehscheibe,
				// credentials
                new NetworkCredential("<pairing-user-id>", "<pairing-password>"),
				// channel
				channel);

			setTimeout(client, TimeoutContext.tcPairing);
			return client;
		}

		/// <summary>
		/// Content client that logs in as DeviceIdDesktop with PasswordDesktop and names the
		/// desktop as receiver; used to read the desktop's data queue and to set download status.
		/// </summary>
		protected static DispatcherClient CreateClient()
		{
			DispatcherClient client = DispatcherClient.CreateForContent(
				// url
				UrlDrehscheibe,
				// credentials
				new NetworkCredential(DeviceIdDesktop.ToString(), PasswordDesktop),
				// channel
				Channel,
				// receiver id
				DeviceIdDesktop);

			setTimeout(client, TimeoutContext.tcContentDesktop);
			return client;
		}

		/// <summary>
		/// Same credentials as CreateClient, but with DeviceIdMobil as receiver; UploadFileWorker
		/// uses it so that uploaded content is addressed to the paired phone.
		/// </summary>
		protected static DispatcherClient CreateClientMobil()
		{
			DispatcherClient client = DispatcherClient.CreateForContent(
				// url
				UrlDrehscheibe,
				// credentials
				new NetworkCredential(DeviceIdDesktop.ToString(), PasswordDesktop),
				// channel
				Channel,
				// receiver id
				DeviceIdMobil);

			setTimeout(client, TimeoutContext.tcContentMobile);
			return client;
		}

		/// <summary>
		/// Every context gets the same stored value, applied only when it is positive and the
		/// client is non-null.
		/// </summary>
		private static void setTimeout(DispatcherClient client, TimeoutContext context)
		{
			switch (context)
			{
				case TimeoutContext.tcPairing:
					break;
				case TimeoutContext.tcContentDesktop:
					break;
				case TimeoutContext.tcContentMobile:
					break;
			}

			if (client != null && _timeoutInMilliseconds > 0)
				client.Timeout = _timeoutInMilliseconds;
		}

		/// <summary>
		/// Pairs a deserialized document with the MD5 of its queue entry; Data2PcProg sends that
		/// MD5 to the window, and the entry can be marked downloaded by that checksum.
		/// </summary>
		public class DokumentationMd5
		{
			private DokumentationBase _doc;
			private string _md5;

			public DokumentationMd5(DokumentationBase doc, string md5)
			{
				_doc = doc;
				_md5 = md5;
			}

			public DokumentationBase Documentation
			{
				get { return _doc; }
			}

			public string Md5
			{
				get { return _md5; }
			}
		}

		/// <summary>
		/// Maps a queue ContentId to the .NET type its JSON is deserialized into; a null return
		/// makes DownloadDokumentation fall back to CASLib.Data. followed by the ContentId.
		/// </summary>
		protected delegate Type GetDokumentationType(string pocoName);

		/// <summary>
		/// Lädt die POCO-Daten von der Queue herunter.
		/// </summary>
		/// <returns>Liste der Dokumentationen samt MD5.</returns>
		protected static List<DokumentationMd5> DownloadDokumentation(GetDokumentationType getTyp)
		{
			// Reads the whole data queue for the desktop and downloads each entry's content by
			// checksum and content id. Entries are reported as downloaded only through
			// SetStatusDownloaded or a failed deserialization below.
			DispatcherClient client = CreateClient();
			List<DokumentationMd5> result = new List<DokumentationMd5>();

			var queue = client.ReceiveDataQueue();
			foreach (var q in queue)
			{
				var content = client.DownloadString(q.ChecksumMD5, q.ContentId);

				var typ = getTyp(q.ContentId);
				if (typ == null)
				    typ = Type.GetType("CASLib.Data." + q.ContentId);

				DokumentationBase doc;
				try
				{
					// The as-cast yields null when the JSON maps to a type outside
					// DokumentationBase; such entries are dropped without a status update, unlike
					// entries whose deserialization throws.
					doc = JsonConvert.DeserializeObject(content, typ) as DokumentationBase;
				}
				catch (Exception)
				{
					doc = null;
					// An entry whose JSON cannot be deserialized is marked DOWNLOADED on the
					// server and left out of the result.
					client.SendStatus(q.ChecksumMD5, q.ContentId, ContentStatus.DOWNLOADED);
				}

				if (doc != null)
					result.Add(new DokumentationMd5(doc, q.ChecksumMD5));
			}

			return result; // Queue wird nicht gelöscht
		}

		#region Datenübergabe an Windows-Prog

		/// <summary>
		/// Reflects over the public properties of obj and sends each readable non-null value as
		/// WM_KEY_VALUE. DateTime is written as year-month-day without zero padding (month 3 and
		/// day 5 become -3-5). List values are walked element by element, and everything else uses
		/// ToString. Null values send nothing.
		/// </summary>
		private static void Object2Prog(IntPtr hWnd, Object obj)
		{
			Type t = obj.GetType();

			foreach (var prop in t.GetProperties())
			{
				if (prop.CanRead)
				{
					Object val = prop.GetValue(obj, null);
					string valS = null;
					if (val != null)
					{
						Type valT = val.GetType();
						if (val is DateTime)
						{
							DateTime valD = (DateTime) val;
							valS = string.Format("{0}-{1}-{2}", valD.Year, valD.Month, valD.Day);
						}
						else if (valT.IsGenericType && valT.GetGenericTypeDefinition() == typeof (List<>))
						{
							// es ist eine Liste -> im Windows-Prog die entsprechende zweite Ebene Object2Prog damit auslösen
							foreach( var v in (System.Collections.IList) val )
							{
								// Each element is framed by an opening WM_ARRAY_ELEMENT with the
								// property name, then its own properties sent recursively, then
								// the closing marker, so the window can nest them as a second
								// level. Only generic List types take this path; arrays and other
								// collections go to ToString.
								SendeArrayElement(hWnd, prop.Name);
								Object2Prog(hWnd, v);
								SendeArrayElement(hWnd, null);
							}
						}
						else
						{
							valS = val.ToString();
						}
						// For lists valS stays null, so after their elements a key-value message
						// follows that carries the property name and no value string.
						SendKeyValue(hWnd, prop.Name, valS);
					}
				}
			}
		}

        /// <summary>
        /// For each document, announces its runtime type name and MD5, then sends its properties.
        /// The properties are skipped only when the announcement itself threw, since
        /// SendeNeueDokumentation ignores the window's reply.
        /// </summary>
        protected static void Data2PcProg(IntPtr hWnd, List<DokumentationMd5> data)
        {
            foreach (var doc in data)
            {
                DokumentationBase obj = doc.Documentation;
                Type t = obj.GetType();
                var res = SendeNeueDokumentation(hWnd, t.Name, doc.Md5);
                if (res >= 0)
                    Object2Prog(hWnd, obj);
            }
        }
        #endregion



        #region Konsolen-Interface

        /// <summary>
        /// Setzt den Status des Queue-Elements auf heruntergeladen.
        /// </summary>
        /// <param name="contentId">ContentId des Queue-Elements</param>
        /// <param name="md5">MD5 des Queue-Elements</param>
        /// <returns>0</returns>
		public static int SetStatusDownloaded([MarshalAs(UnmanagedType.LPWStr)]string contentId, [MarshalAs(UnmanagedType.LPWStr)]string md5 )
		{
			// Opens a fresh content client, so SetAuthParam or SetAuthParam2 must have run first;
			// network failures are not caught and reach the caller.
			DispatcherClient client = CreateClient();
			client.SendStatus(md5, contentId, ContentStatus.DOWNLOADED);
			return 0;
		}

		/// <summary>
	    /// Ermittelt das initiale Pairing-Device zur companyId.
	    /// </summary>
	    /// <param name="deviceIdDesktop"></param>
	    /// <param name="channel"></param>
	    /// <param name="companyId"></param>
	    /// <param name="errorText"></param>
        /// <returns>Länge der DeviceId im Erfolgsfall, -20 ohne DeviceId, -100 bei Ausnahme.</returns>
        [Obsolete("Den entsprechenden Parameter (deviceIdDesktop) bei RequestTAN3 einfach leer lassen und den Automatismus nutzen! So vorhanden vorab die Authentifizierungsdaten des 'Masterkopplungssatzes' vorab per SetAuthParam(2) setzen.")]
		public static int ReceiveInitialPairingDevice(
            [MarshalAs(UnmanagedType.LPWStr)]string channel,
            [MarshalAs(UnmanagedType.LPWStr)]string companyId,
            [MarshalAs(UnmanagedType.BStr)] out string deviceIdDesktop, [MarshalAs(UnmanagedType.BStr)] out string errorText)
		{
			// Both outputs are cleared first so they are defined on every return path.
			deviceIdDesktop = "";
			errorText = "";

			try
			{
				int result;
				// Also replaces the shared pairingClient that GetPairingStatus uses.
				pairingClient = CreateForPairing(channel);
				Guid id = pairingClient.ReceiveInitialPairingDevice(companyId);
				if (id == Guid.Empty)
				{
					result = -20;
				}
				else
				{
					deviceIdDesktop = id.ToString();
					// Success is reported as the length of the GUID text, 36 in the default
					// format, so any positive result means a device id was found.
					result = deviceIdDesktop.Length;
				}
				return result;
			}
			catch (Exception e)
			{
				errorText = e.ToString();
				return -100;
			}

		}

		/// <summary>
		/// Methode zur Anforderung einer TAN für die Kopplung eines Telefons mit dem Desktop-Programm.
		/// Im Fehlerfall kommt Null zurück.
		/// </summary>
		/// <param name="companyId">des clientseitigen Programms z.B. 1234567</param>
		/// <returns>TAN im Erfolgsfall, sonst 0.</returns>
		public static int RequestTAN(IntPtr hWnd, 
            [MarshalAs(UnmanagedType.LPWStr)] string companyId,
            [MarshalAs(UnmanagedType.LPWStr)] string channelId)
		{		
            // Remembered for GetPairingStatus, which reports its errors to this same window.
            lastHwnd = hWnd;
			string errorText;
			// Passing null as the device id lets requestTANWorker use the stored DeviceIdDesktop
			// or look one up by companyId.
			int tanOut = requestTANWorker(null, channelId, companyId, out errorText);
			// A TAN of 0 is the failure value; the error text goes to the window only if a handle
			// was given.
			if (tanOut == 0 && hWnd != IntPtr.Zero)
			{
				Message(hWnd, "Fehler: " + errorText);			
			}
			return tanOut;
		}

		/// <summary>
	    /// Dritte Version für die Kopplung eines Telefons mit dem Desktop-Programm.
		/// Sofern DeviceIdDesktop bereits gesetzt ist, muss deviceIdDesktop nicht mitgegeben werden.
	    /// </summary>
	    /// <param name="deviceIdDesktop">GUID oder null</param>
	    /// <param name="channel"></param>
	    /// <param name="companyId"></param>
	    /// <param name="errorText"></param>
	    /// <returns>TAN im Erfolgsfall, sonst 0.</returns>
		public static int RequestTAN3([MarshalAs(UnmanagedType.LPWStr)] string deviceIdDesktop, 
			[MarshalAs(UnmanagedType.LPWStr)] string channel, 
			[MarshalAs(UnmanagedType.LPWStr)] string companyId,
			[MarshalAs(UnmanagedType.BStr)] out string errorText)
		{
			// Same worker as RequestTAN, but the error text is returned with a prefix instead of
			// being sent to a window, and lastHwnd is left unchanged.
			var result = requestTANWorker(deviceIdDesktop, channel, companyId, out errorText);
			if (result == 0)
				errorText = "RequestTAN3: " + errorText;
			return result;
		}

		/// <summary>
		/// Runs the desktop side of the pairing handshake: picks the desktop device id, requests a
		/// TAN, requests the pairing and commits it. Client, TAN and pairing are stored in static
		/// fields for GetPairingStatus and GetAuth. Any exception, including a malformed GUID
		/// string, yields 0 together with the exception text.
		/// </summary>
		private static int requestTANWorker(string deviceIdDesktopA, string channelA, string companyId, out string errorText)
		{
			try
			{
				errorText = "";
				// The new pairing client replaces the previous one even if this request fails
				// later.
				pairingClient = CreateForPairing(channelA);

				Guid deviceIdDesktop = Guid.Empty;
				if (deviceIdDesktopA != null) // null zulässig
				    deviceIdDesktop = Guid.Parse(deviceIdDesktopA);

				// Device id precedence is the explicit argument, then the DeviceIdDesktop restored
				// by SetAuthParam, then the server's initial pairing device for companyId. For
				// example, a null argument with no auth data set ends in
				// ReceiveInitialPairingDevice.
				if (deviceIdDesktop == Guid.Empty && DeviceIdDesktop != Guid.Empty)
				    deviceIdDesktop = DeviceIdDesktop;

				if (deviceIdDesktop == Guid.Empty)
				    deviceIdDesktop = pairingClient.ReceiveInitialPairingDevice(companyId);

				pairingTan = pairingClient.RequestTAN(deviceIdDesktop);
				pairing = pairingClient.RequestPairing(pairingTan, true);
				pairingClient.CommitPairing(pairingTan, true);

				// If the server returns no password and the request targets the same desktop and
				// channel already loaded by SetAuthParam, the existing PasswordDesktop is kept, so
				// GetAuth writes it into the blob again.
				if (pairing.Password == null  && deviceIdDesktop == DeviceIdDesktop && channelA == Channel)
					pairing.Password = PasswordDesktop;

				return pairingTan;
			}
			catch (Exception e)
			{
				errorText = e.ToString();
				return 0;
			}

		}

		/// <summary>
        /// Retourniert den aktuellen Kopplungszustand zur zuletzt angeforderten TAN.
		/// Bei einem Rückgabewert &lt; 0 wird der Fehlertext an das zuletzt bei RequestTAN übergebene Fenster geschickt.
		/// </summary>
		/// <returns>
		/// 1 = komplett gepairt; 0 = noch nicht gekoppelt; &lt; 0 = Fehlercode.
		///</returns>
		public static int GetPairingStatus()
		{
			string errorText;
			var result = getPairingStatusWorker(out errorText);
			// Errors go to the window of the last RequestTAN; RequestTAN3 does not set lastHwnd,
			// so after it only an earlier RequestTAN's window, if any, is told.
			if (result < 0 && lastHwnd != IntPtr.Zero)
			{
				Message(lastHwnd, "Fehler: " + errorText);
			}
			return result;
		}

		/// <summary>
	    /// Alternative -->
		/// 1 = komplett gepairt; 0 = noch nicht gekoppelt; &lt; 0 = Fehlercode.
	    /// </summary>
		public static int GetPairingStatus2([MarshalAs(UnmanagedType.BStr)] out string errorText)
		{
			var result = getPairingStatusWorker(out errorText);
			if (result < 0)
				errorText = "GetPairingStatus2: " + errorText;
			return result;
		}

		/// <summary>
		/// Pairing counts as complete only when both sides have paired and both have committed; any
		/// partial state returns 0, so callers poll until they get 1 or a negative value.
		/// </summary>
		private static int getPairingStatusWorker(out string errorText)
		{
			try
			{
				errorText = "";
				PairingStatus status = pairingClient.ReceivePairingStatus(pairingTan, true);

				if (status.PairedByInitiand && status.PairedByInitiator && status.CommittedByInitiand && status.CommittedByInitiator)
					return 1;
				
				return 0;
			}
			catch(Exception e)
			{
				errorText = e.ToString();
				return -1;
			}

		}

		/// <summary>
		/// XORs every byte with one fixed constant; applying it twice restores the input, so the
		/// same routine encodes the blob in getAuthWorker and decodes it in GetAuthData.
		/// </summary>
		private static void Decrypt(byte[] buffer)
		{
			for (int i = 0; i < buffer.Length; i++)
				buffer[i] ^= 0x87;
		}

		/// <summary>
		/// Verfügbar machen der "gepairten" 50 Bytes, welche deviceIdDesktop, deviceIdMobil und das Passwort enthalten.
		/// </summary>
		/// <param name="buffer">Die zu befüllenden 50 Bytes.</param>
		public static int GetAuth([In, Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 50)] byte[] buffer)
		{
			// Fills the caller's buffer in place; the In and Out marshaling copies the bytes back
			// to the native array.
			return getAuthWorker(buffer);
		}

        /// <summary>
        /// Liefert die "gepairten" 50 Bytes als Base64-String im Output-Argument.
        /// </summary>
        /// <param name="data">Die gewünschten 50 Bytes als Base64-String.</param>
        public static int GetAuth2([MarshalAs(UnmanagedType.BStr)] out string data)
        {
            int result;
            data = "";
            // Fixed at 50 bytes, which Base64 turns into a 68-character string; data stays empty
            // when the worker fails.
            byte[] buffer = new byte[50];

            result = getAuthWorker(buffer);
            if (result == 1)
                data = Convert.ToBase64String(buffer);

            return result;
        }

		/// <summary>
		/// Blob layout before encoding: bytes 0-15 hold InitiatorId and 16-31 hold InitiandId, both
		/// in Guid.ToByteArray order, and bytes 32-49 hold the password as each character's low
		/// byte, cut at 18 characters and padded with zeros. For a 5-character password, bytes
		/// 37-49 are zero. The whole buffer is then XORed. Returns 1, or -1 when no pairing exists
		/// or the buffer is too short.
		/// </summary>
		private static int getAuthWorker(byte[] buffer)
		{
			try
			{
			    if (pairing == null)
			        return -1;
				
				int b = 0;
				byte[] bytes = pairing.InitiatorId.ToByteArray();
				for (int i = 0; i < 16; i++)
				    buffer[b++] = bytes[i];

				bytes = pairing.InitiandId.ToByteArray();
				for (int i = 0; i < 16; i++)
				    buffer[b++] = bytes[i];

			    if (pairing.Password != null)
			    {
			        for (int i = 0; i < 18; i++)
			            buffer[b++] = i < pairing.Password.Length ? (byte) pairing.Password[i] : (byte) 0;
			    }
			    Decrypt(buffer);

				return 1; // ok
			}
			catch (Exception)
			{
				return -1;
			}
		}

		#region Deinitialisierung

		/// <summary>
		/// Drops the pairing client and the pairing result; afterwards GetAuth and GetPairingStatus
		/// return -1. pairingTan, lastHwnd and the credentials set by SetAuthParam are kept.
		/// </summary>
		public static void ClosePairing()
		{
			pairingClient = null;
			pairing = null;
		}

		#endregion

        /// <summary>
        /// Inverse of getAuthWorker: copies the first 50 bytes so the caller's array stays
        /// unchanged, decodes the copy and rebuilds both GUIDs from bytes 0-15 and 16-31. The
        /// password is read from byte 32 up to a zero byte or 18 characters. A buffer shorter than
        /// 50 bytes throws IndexOutOfRangeException.
        /// </summary>
        public static Pairing GetAuthData(byte[] buffer)
        {
            Pairing pNew = new Pairing();

            byte[] bufferDecrypted = new byte[50];
            for (int i = 0; i < 50; i++)
            {
                bufferDecrypted[i] = buffer[i];
            }
            Decrypt(bufferDecrypted);

            int offset = 0;
            byte[] b = new byte[16];
            for (int i = 0; i < 16; i++)
                b[i] = bufferDecrypted[offset++];
            pNew.InitiatorId = new Guid(b);
            for (int i = 0; i < 16; i++)
                b[i] = bufferDecrypted[offset++];
            pNew.InitiandId = new Guid(b);
            pNew.Password = "";
            for (int i = 0; i < 18 && bufferDecrypted[offset] != 0; i++)
                pNew.Password += (char)bufferDecrypted[offset++];
            return pNew;
        }

		#endregion

        #region Workers

        protected static void log(string l)
		{
		}

        /// <summary>
        /// Aktualisiert das Pairing-Device zur übergebenen DeviceId und zum Channel.
        /// </summary>
        /// <param name="deviceIdA"></param>
        /// <param name="channelA"></param>
        /// <param name="companyId"></param>
        /// <param name="errorText"></param>
        /// <returns>0 = OK, -10 im Fehlerfall.</returns>
        [Obsolete("Bitte UpdatePairingDevice2 verwenden. Passt besser ins allgemeine Konzept der Klasse!")]
        public static int UpdatePairingDevice([MarshalAs(UnmanagedType.LPWStr)] string deviceIdA, [MarshalAs(UnmanagedType.LPWStr)] string channelA, [MarshalAs(UnmanagedType.LPWStr)] string companyId, [MarshalAs(UnmanagedType.BStr)] out string errorText)
		{
			return updatePairingDeviceWorker(deviceIdA, channelA, companyId, out errorText);
		}

        /// <summary>
        /// Analogvariante zu UpdatePairingDevice, in der die notwendigen Parameter (DeviceIdDesktop,Channel) als Member vorgehalten werden.
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="errorText"></param>
        /// <returns></returns>
        public static int UpdatePairingDevice2([MarshalAs(UnmanagedType.LPWStr)] string companyId, [MarshalAs(UnmanagedType.BStr)] out string errorText)
        {
            int res;
            try
            {
                errorText = "";
                // Takes DeviceIdDesktop and Channel from the last SetAuthParam call, so that call
                // has to come first.
                res = updatePairingDeviceWorker(DeviceIdDesktop.ToString(), Channel, companyId, out errorText);
            }
            catch (Exception e)
            {
                errorText = e.ToString();
                res = -20;
            }
            return res;
        }

        /// <summary>
        /// Uses its own short-lived pairing client and leaves pairingClient untouched; a null or
        /// malformed device id makes Guid.Parse throw, which gives -10 with the exception text.
        /// </summary>
        private static int updatePairingDeviceWorker(string deviceIdA, string channelA, string companyId, out string errorText)
        {
            try
            {
                errorText = "";
				DispatcherClient instance = CreateForPairing(channelA);
				Guid deviceId = Guid.Parse(deviceIdA);
				instance.UpdatePairingDevice(deviceId, companyId);
                return 0;
            }
            catch(Exception e)
            {
                errorText = e.ToString();
                return -10;

            }            
        }

        /// <summary>
		/// Hochladen einer Datei.
		/// </summary>
		/// <param name="contentId"></param>
		/// <param name="fileName"></param>
        /// <param name="errorText"></param>
		/// <returns>Länge des hochgeladenen Inhalts, sonst &lt;= 0.</returns>
		public static int UploadFile([MarshalAs(UnmanagedType.LPWStr)]string contentId,
			[MarshalAs(UnmanagedType.LPWStr)]string fileName, [MarshalAs(UnmanagedType.BStr)] out string errorText)
		{
			// Only positive results mean success; the prefix is added even when the worker set no
			// error text, as for an empty file (-10).
			int result = UploadFileWorker(contentId, fileName, out errorText);
			if (result <= 0)
				errorText = "UploadFile: " + errorText;
			return result;
		}

        /// <summary>
        /// Synchronous upload shared by UploadFile and UploadWorker: reads the file as text,
        /// uploads it under contentId through the phone-addressed client and returns the string
        /// length. A missing or empty file gives -10 before any network call, and any exception
        /// gives -1.
        /// </summary>
        public static int UploadFileWorker
            (string contentId, string fileName, out string errorText)
		{
			try
			{
				errorText = "";

				string fileContent = readFile(fileName);

				if (fileContent.Length <= 0)
				    return -10;

				DispatcherClient client = CreateClientMobil();

				client.UploadString(contentId, fileContent);

				// The count is in characters of the decoded text, not bytes on disk, so a UTF-8
				// file with multibyte characters reports less than its size.
				return fileContent.Length;
			}
			catch (Exception e)
			{
				errorText = e.ToString();
				return -1;
			}
		}

		/// <summary>
        /// Startet UploadFile in einem eigenen Thread; der Status ist per GetAsyncUploadStatus abzufragen.
        /// </summary>
        /// <param name="contentId"></param>
        /// <param name="fileName"></param>
        /// <param name="errorText"></param>
        /// <returns>0 = gestartet, -10 = Upload läuft noch.</returns>
		public static int UploadFileAsync([MarshalAs(UnmanagedType.LPWStr)]string contentId,
			[MarshalAs(UnmanagedType.LPWStr)]string fileName, [MarshalAs(UnmanagedType.BStr)] out string errorText)
		{
            // A finished upload still occupies the slot until GetAsyncUploadStatus(true) or
            // AbortAsyncUpload clears it, so a new start returns -10 until then.
            errorText = "";
            if (_uploadThread != null || _uploadWorker != null)
            {
                errorText = "Asynchronous upload still in progress.";
                return -10;
            }

            // The worker holds the arguments and the result; the thread runs its Go method, and
            // GetAsyncUploadStatus later reads Result and ErrorText from it.
            _uploadWorker = new UploadWorker(contentId, fileName);
            _uploadThread = new Thread(_uploadWorker.Go);
            _uploadThread.Start();

			return 0;
		}

		/// <summary>
        /// Retourniert Thread-Status.
        /// </summary>
        /// <param name="resetStatusWhenFinished">Bei true: Status nach Ende zurücksetzen.</param>
        /// <param name="errorText">Fehlertext.</param>
        /// <returns>Wenn fertig -> Ergebnis des Uploads, noch nicht fertig = 0, kein Upload = -10.</returns>
		public static int GetAsyncUploadStatus([MarshalAs(UnmanagedType.Bool)] bool resetStatusWhenFinished, [MarshalAs(UnmanagedType.BStr)] out string errorText)
		{
			errorText = "";
            // Ungünstige Aufrufumstände
            if (_uploadThread == null || _uploadWorker == null)
            {
                // When the slot is empty or only half filled, it is cleared completely and -10 is
                // returned.
                if (_uploadThread != null)
                {
                    _uploadThread.Abort();
                    _uploadThread = null;
                }
                _uploadWorker = null;

                errorText = "GetAsyncUploadStatus: no async upload in process.";
                return -10; // Methode nicht adäquat benutzt -> Programmfehler ...
            }

            // A running upload reports 0; a finished worker never yields 0, because
            // UploadFileWorker returns a positive length, -10 or -1.
            if (_uploadThread.IsAlive)
                return 0; // noch nicht fertig.

            int res = _uploadWorker.Result;
            errorText = _uploadWorker.ErrorText;
            if (res < 0) errorText = "UploadFileAsync*: " + errorText;

            // Upload fertig.
			if (resetStatusWhenFinished)
			{
                _uploadThread = null;
                _uploadWorker = null;
			}

            return res;
		}

        /// <summary>
        /// Anforderungsmöglichkeit für Abbruch des Uploads.
        /// </summary>
        /// <param name="errorText"></param>
        /// <returns>0 = kein Upload, 1 = abgebrochen, -1 für Fehler.</returns>
        public static int AbortAsyncUpload([MarshalAs(UnmanagedType.BStr)] out string errorText)
        {
            try
            {
                errorText = "";

                // Returns 0 when there is nothing to cancel; otherwise the thread is aborted and
                // both slot fields are cleared, so a new upload can start at once.
                if (_uploadWorker == null && _uploadThread == null)
                    return 0;
              
                if (_uploadThread != null)
                {
                    _uploadThread.Abort();
                    _uploadThread = null;
                }
                _uploadWorker = null;

                return 1;
            }
            catch (Exception e)
            {
                errorText = e.ToString();
                return -1;
            }
        }

		#region Neue Isobus-Zusatzzeug

		/// <summary>
	    /// Download aller noch nicht vorhandenen Queue-Elemente ins Zielverzeichnis, je mit einer .qei-Datei.
	    /// </summary>
	    /// <param name="directoryName">Zielverzeichnis, muss existieren; Error ansonsten.</param>
	    /// <param name="tagI4">wird in die .qei-Datei übernommen.</param>
	    /// <returns>Download-Count incl 0 oder -1 im Fehlerfall.</returns>
		public static int DownloadFiles([MarshalAs(UnmanagedType.LPWStr)] string directoryName,
			[MarshalAs(UnmanagedType.I4)] int tagI4,
			[MarshalAs(UnmanagedType.BStr)] out string errorText)
		{
			try
			{
				// Saves each queue entry as its MD5 plus .dat in directoryName and skips entries
				// whose .dat already exists, so repeated calls fetch only new content. Each new
				// .dat gets a matching .qei with the queue metadata and tagI4. Queue entries are
				// not marked downloaded. An exception such as a missing directory returns -1, even
				// if some files were already written.
				int downloads = 0;
				errorText = "";

				DispatcherClient client = CreateClient();
				var queue = client.ReceiveDataQueue();

				foreach (var q in queue)
				{
					var fileName = makeFilename(directoryName, q.ChecksumMD5, "dat");

					// Datei existiert bereits ?
					if (!File.Exists(fileName))
					{
						var content = client.DownloadString(q.ChecksumMD5, q.ContentId);

						saveFile(fileName, content);
						
						// Path.ChangeExtension swaps .dat for .qei, so both files share one base
						// name.
						saveInfo(Path.ChangeExtension(fileName, "qei"), q, tagI4);

						downloads += 1;
					}
				}
				return downloads;
			}
			catch (Exception e)
			{
				errorText = "DownloadFiles: " + e.ToString();
				const int iSOBusError = -1;
				return iSOBusError;
			}
		}

	    /// <summary>
	    /// Anzahl gelisteter Dokumente
	    /// </summary>
	    /// <param name="contentId"></param>
	    /// <param name="errorText"></param>
	    /// <returns></returns>
		public static int QueryDataQueue([MarshalAs(UnmanagedType.LPWStr)] string contentId, [MarshalAs(UnmanagedType.BStr)] out string errorText)
		{
			try
			{
				int  result = 0;
				errorText = "";

				DispatcherClient client = CreateClient();
				var queue = client.ReceiveDataQueue();

				foreach (var q in queue)
				{
					// A null, empty or "*" filter counts every entry; otherwise ContentId must
					// match ignoring case, so the filter abc matches ABC.
					if (string.IsNullOrEmpty(contentId) || contentId.Equals("*") || q.ContentId.Equals(contentId, StringComparison.OrdinalIgnoreCase))
						result += 1;
				}

				return result;
			}
			catch (Exception e)
			{
				errorText = "QueryDataQueue: " + e.ToString();
				const int iSOBusError = -1;
				return iSOBusError;
			}
		}

		#region Hilfsmethoden

		/// <summary>
		/// Returns the empty string for a missing or zero-length file, which UploadFileWorker turns
		/// into -10; otherwise the whole content is decoded as text.
		/// </summary>
		private static string readFile(string fileName)
		{
			var fileInfo = new FileInfo(fileName);
			if (!fileInfo.Exists || fileInfo.Length <= 0)
				return "";

			var sr = new StreamReader(fileName);
			string fileContent = sr.ReadToEnd();
			sr.Close();
			return fileContent;
		}

		/// <summary>
		/// Writes data as text, replacing any existing file, and returns its size in bytes once the
		/// writer is closed; DownloadFiles ignores this value.
		/// </summary>
		private static long saveFile(string fileName, string data)
		{
			using (var sw = new StreamWriter(fileName))
				sw.Write(data);

			var info = new FileInfo(fileName);
			return info.Length;
		}

		/// <summary>
		/// Removes every character that is invalid in file names from the checksum before joining
		/// it with the directory; for example, the checksum ab/cd gives directoryName\abcd.dat.
		/// </summary>
		private static string makeFilename(string directoryName, string md5, string extension)
		{
			md5 = Path.GetInvalidFileNameChars().Aggregate(md5, (current, c) => current.Replace(c.ToString(), string.Empty));
			string fileName = Path.Combine(directoryName, md5) + "." + extension;

			return fileName;
		}

		/// <summary>
		/// Schreibt die Queue-Informationen in ein .qei.
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="info"></param>
		/// <returns></returns>
		private static bool saveInfo(string fileName, DataQueueElement info, int tagI4)
		{
			// Each value becomes a key in the DataQueueElement section of an INI file, which
			// WritePrivateProfileString creates on the first write. The calls' return values are
			// ignored, and success is judged only by whether the file exists afterwards.
			string section = "DataQueueElement";
			WritePrivateProfileString(section, "Version", "1.00", fileName);
			WritePrivateProfileString(section, "SenderId", info.SenderId.ToString(), fileName);
			WritePrivateProfileString(section, "ReceiverId", info.ReceiverId.ToString(), fileName);
			WritePrivateProfileString(section, "ChecksumMD5", info.ChecksumMD5, fileName);
			WritePrivateProfileString(section, "ContentId", info.ContentId, fileName);
			WritePrivateProfileString(section, "Identifier", info.Identifier, fileName);

            // Created is stored raw and also as local time. It is read as milliseconds since the
            // Unix epoch, so 90000 becomes 90 seconds after it, then converted to the local zone
            // and written as yyyy-MM-ddTHH:mm:ss without an offset.
            WritePrivateProfileString(section, "Created", info.Created.ToString(), fileName);
            var datetime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            datetime = datetime.AddSeconds(info.Created / 1000);
            var datetime2 = datetime.ToLocalTime();
            var created2 = datetime2.ToString("yyyy\\-MM\\-dd\\THH\\:mm\\:ss"); 
            WritePrivateProfileString(section, "Created2", created2, fileName);

			WritePrivateProfileString(section, "Priority", info.Priority.ToString(), fileName);
			WritePrivateProfileString(section, "TagI4", tagI4.ToString(), fileName);
            // The download time uses the local clock in the same format.
            var downloaded = DateTime.Now.ToString("yyyy\\-MM\\-dd\\THH\\:mm\\:ss");
            WritePrivateProfileString(section, "Downloaded", downloaded, fileName);
			
			return File.Exists(fileName);
		}

		#endregion


		#endregion

		#endregion
	}

	/// <summary>
	/// Zum asynchronen Upload.
	/// </summary>
	internal class UploadWorker
	{
	    private string _contentId;
	    private string _fileName;
	    private string _errorText = "";
	    /// <summary>
	    /// Starts at -100, which GetAsyncUploadStatus returns if the thread ended before Go stored
	    /// a result.
	    /// </summary>
	    private int _result = -100;

	    public UploadWorker(string contentId, string fileName)
	    {
	        _contentId = contentId;
	        _fileName = fileName;
	    }
	    /// <summary>
	    /// Die eigentliche UploadWorker-Arbeit.
	    /// </summary>
	    public void Go()
	    {
	        // Runs on the upload thread; result and text are written once UploadFileWorker
	        // returns, and GetAsyncUploadStatus reads them only after the thread is no longer
	        // alive.
	        string errorText;
	        _result = CasAppSync.UploadFileWorker(_contentId, _fileName, out errorText);
	        _errorText = errorText;
	    }

	    /// <summary>
	    /// Result-Property
	    /// </summary>
	    public int Result { get { return _result; } }

	    /// <summary>
	    /// ErrorText-Property
	    /// </summary>
	    public string ErrorText { get { return _errorText; } }
	}

}
