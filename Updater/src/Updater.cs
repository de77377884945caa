/*
 * Wraps a SOAP web service so a native caller can check a customer number and whether that
 * customer may use a given product, either blocking or on a background thread. The blocking and
 * background paths both run checkKundeNProduktWorker, which uses one shared static client that
 * getClient builds lazily with the current open and send timeouts. Changing a timeout closes and
 * drops that client, so the next call rebuilds it. Only one background query exists at a time:
 * CheckKundeNProduktAsync starts it, GetAsyncStatus polls it, GetAsyncResults copies the results
 * out and clears the shared state, and AbortAsync discards it.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Net;
using System.Threading;
using System.Runtime.InteropServices;
using System.ServiceModel;
using Updater.MivivelUpdater;

namespace Updater
{
	/// <summary>
	/// Holds the inputs and outputs of one background check so that the thread entry point Go needs
	/// no arguments; GetResults is read only after the thread has stopped.
	/// </summary>
	internal class AsyncWorker
	{
		string _kundenNummer;
		int _produktNummer;
		string _sprache;

		string _retKundenNummer;
		string _retKundenName;
		bool _retProduktOk;
		string _errorText = "";
		/// <summary>
		/// Stays -100 unless Go has stored the worker's return code.
		/// </summary>
		int _result = -100;

		public AsyncWorker( string kundenNummer, int produktNummer, string sprache )
		{
			_kundenNummer = kundenNummer;
			_produktNummer = produktNummer;
			_sprache = sprache;
		}

		public void Go()
		{
			_result = Updater.checkKundeNProduktWorker( _kundenNummer, _produktNummer, _sprache, out _retKundenNummer, out _retKundenName, out _retProduktOk, out _errorText );
		}

		public int GetResults( out string retKundenNummer, out string retKundenName, out bool retProduktOk, out string retErrorText )
		{
			retKundenNummer = _retKundenNummer;
			retKundenName = _retKundenName;
			retProduktOk = _retProduktOk;
			retErrorText = _errorText;

			return _result;
		}
	}

	/// <summary>
	/// A C# wrapper around the PHP updater web service.
	/// Meant to be used via a C++/CLR wrapper class.
	/// </summary>
	public class Updater
	{
		private static int _openTimeoutS = 13;// just under 15 as stated in .NET debugging call stack
		private static int _sendTimeoutS = 13;

		private static MivivelPortTypeClient _client = null;
		private static Thread _asyncThread = null;
		private static AsyncWorker _asyncWorker = null;

		/// <summary>
		/// Returns the previous timeout. Any differing value drops the cached client, but only a
		/// positive value is stored; e.g. with 13 set, passing 0 closes the client, returns 13 and
		/// keeps 13. Close errors are ignored because the client is discarded anyway.
		/// </summary>
		public static int SetOpenTimeout( [ MarshalAs( UnmanagedType.I4 ) ] int openTimeoutS )
		{
			int retVal = _openTimeoutS;
			if( openTimeoutS != _openTimeoutS )
			{
				if( _client != null )
				{
					try
					{
						_client.Close();
					}
					catch( Exception )
					{
					}
					_client = null;
				}

				if( openTimeoutS > 0 )
				{
					_openTimeoutS = openTimeoutS;
				}
			}

			return retVal;
		}

		/// <summary>
		/// Same rules as SetOpenTimeout, applied to the send timeout used by getClient.
		/// </summary>
		public static int SetSendTimeout( [ MarshalAs( UnmanagedType.I4 ) ] int sendTimeoutS )
		{
			int retVal = _sendTimeoutS;
			if( sendTimeoutS != _sendTimeoutS )
			{
				if( _client != null )
				{
					try
					{
						_client.Close();
					}
					catch( Exception )
					{
					}
					_client = null;
				}

				if( sendTimeoutS > 0 )
				{
					_sendTimeoutS = sendTimeoutS;
				}
			}

			return retVal;
		}

		/// <param name="kundenNummer">customer number</param>
		/// <param name="produktNummerA">product number in legacy format (non-padded int)</param>
		/// <param name="sprache">language, "en-EN" or "de-DE"</param>
		/// <param name="retKundenNummer">returned customer number (a.k.a. kundenNummerV3)</param>
		/// <param name="retKundenName">returned customer name</param>
		/// <param name="retProduktOk">true if customer is allowed to use product</param>
		/// <param name="retErrorText">contains error description if the function returns an error code</param>
		/// <returns>0 when no error; error code otherwise</returns>
		public static int CheckKundeNProdukt( [ MarshalAs( UnmanagedType.LPWStr ) ] string kundenNummer, [ MarshalAs( UnmanagedType.I4 ) ] int produktNummerA,
			[ MarshalAs( UnmanagedType.LPWStr ) ] string sprache, [ MarshalAs( UnmanagedType.BStr ) ] out string retKundenNummer,
			[ MarshalAs( UnmanagedType.BStr ) ] out string retKundenName,
			[ MarshalAs( UnmanagedType.I4 ) ] out int retProduktOk, [ MarshalAs( UnmanagedType.BStr ) ] out string retErrorText )
		{
			retProduktOk = 0;

			bool bProduktOK;
			int retVal = checkKundeNProduktWorker( kundenNummer, produktNummerA, sprache, out retKundenNummer, out retKundenName, out bProduktOK, out retErrorText );

			// The flag crosses to the native side as -1 for true and 0 for false, the same
			// encoding the async results use.
			retProduktOk = bProduktOK ? -1 : 0;

			return retVal;
		}

		public static int checkKundeNProduktWorker( string kundenNummer, int produktNummerA,
			string sprache, out string retKundenNummer, out string retKundenName, out bool retProduktOk, out string retErrorText )
		{
			retKundenNummer = "";
			retKundenName = "";
			retProduktOk = false;
			retErrorText = "";

			try
			{
				// Returns -10 before any network call is made.
				if( String.IsNullOrEmpty( kundenNummer ) )
				{
					retErrorText = "Argument kundenNummer may not be null or empty.";
					return -10;
				}

				// Pads on the left or truncates to five characters; e.g. "42" becomes "00042" and
				// "1234567" becomes "12345".
				kundenNummer = ensureLength5( kundenNummer );

				if( String.IsNullOrEmpty( sprache ) )
				{
					sprache = "de-DE";
				}

				int hr;
				MivivelPortTypeClient client = getClient();

				// test valid customer number

				Person kunde = client.getKunde( kundenNummer, sprache );

				// A null or non-numeric error code makes int.Parse throw, which lands in the catch
				// block below.
				hr = int.Parse( kunde.Fehlercode );

				if( hr != 0 )
				{
					retErrorText = kunde.Fehlermeldung;
					return hr;
				}

				// The returned id is normalized to five characters the same way as the input.
				retKundenNummer = ensureLength5( kunde.id );
				retKundenName = kunde.name;

				// check for valid product number

				Produkt[] produkte = client.getProducts( kundenNummer, sprache );

				int prodNrLegacy;

				if( produkte != null )
				{
					// The first product whose error code parses to 0 and whose number parses to
					// produktNummerA sets the flag. A null list or no match still returns 0, with
					// the flag left false.
					foreach( Produkt produkt in produkte )
					{
						if( int.TryParse( produkt.Fehlercode, out hr ) && hr == 0 &&
							int.TryParse( produkt.Produktnummer, out prodNrLegacy ) && prodNrLegacy == produktNummerA )
						{
							retProduktOk = true;
							break;
						}
					}
				}

				return 0;
			}
			catch( Exception ex )
			{
				// Probes the web site to tell a service fault from lost connectivity: if the site
				// answers, the result is -100 with the exception text; otherwise it is -50 and
				// retErrorText keeps the probe's error text.
				if( getResponseFromServer( "http://www.mivivel.example", out retErrorText ) )
				{
					retErrorText = ex.ToString();
					return -100;
				}
				else
				{
					return -50;
				}
			}
		}

		public static int CheckKundeNProduktAsync( [ MarshalAs( UnmanagedType.LPWStr ) ] string kundenNummer, [ MarshalAs( UnmanagedType.I4 ) ] int produktNummerA,
			[ MarshalAs( UnmanagedType.LPWStr ) ] string sprache,
			[ MarshalAs( UnmanagedType.BStr ) ] out string retErrorText )
		{
			retErrorText = "";

			// A finished query that has not been collected also blocks a new start until
			// GetAsyncResults or AbortAsync clears both references.
			if( _asyncThread != null || _asyncWorker != null )
			{
				retErrorText = "Asynchronous query still in progress.";
				return -10;
			}

			_asyncWorker = new AsyncWorker( kundenNummer, produktNummerA, sprache );

			// The thread runs AsyncWorker.Go, which stores the worker's return code and outputs in
			// the worker for GetAsyncResults.
			_asyncThread = new Thread( _asyncWorker.Go );
			_asyncThread.Start();

			return 0;
		}

		public static int GetAsyncStatus()
		{
			return ( getAsyncStatusWorker() );
		}

		/**
		 * @return -10 invalid call (start async first); 0: running; 10: completed
		 */
		private static int getAsyncStatusWorker()
		{
			// When only one of the two references is set, both are cleared and -10 is reported, so
			// the next start can proceed.
			if( _asyncThread == null || _asyncWorker == null )
			{
				if( _asyncThread != null )
				{
					_asyncThread.Abort();
					_asyncThread = null;
				}

				_asyncWorker = null;

				return -10;
			}

			// 0 while the worker thread is still running, 10 once it has stopped and its results
			// can be read.
			if( _asyncThread.IsAlive )
			{
				return 0;
			}

			return 10;
		}

		public static int GetAsyncResults(
			[ MarshalAs( UnmanagedType.BStr ) ] out string retKundenNummer, [ MarshalAs( UnmanagedType.BStr ) ] out string retKundenName,
			[ MarshalAs( UnmanagedType.I4 ) ] out int retProduktOk, [ MarshalAs( UnmanagedType.BStr ) ] out string retErrorText )
		{
			return ( getAsyncResultsWorker( out retKundenNummer, out retKundenName, out retProduktOk, out retErrorText ) );
		}

		private static int getAsyncResultsWorker( out string retKundenNummer, out string retKundenName, out int retProduktOk, out string retErrorText )
		{
			retKundenNummer = "";
			retKundenName = "";
			retProduktOk = 0;
			retErrorText = "";

			int hr = getAsyncStatusWorker();

			// Covers -10 from the status check; a running query returns 0 here with all outputs
			// still empty.
			if( hr < 0 )
			{
				retErrorText = "GetAsyncResults: no async query in process.";
				return hr;
			}

			if( hr == 0 )
			{
				retErrorText = "GetAsyncResults: async query still running.";
				return hr;
			}

			if( _asyncWorker == null )
			{
				retErrorText = "GetAsyncResults: invalid class state.";
				return -100;
			}

			bool bOK;
			int rc = _asyncWorker.GetResults( out retKundenNummer, out retKundenName, out bOK, out retErrorText );
			// Uses the same -1/0 flag encoding as CheckKundeNProdukt.
			retProduktOk = bOK ? -1 : 0;

			// release data

			_asyncWorker = null;
			// Clearing both references is what lets the next CheckKundeNProduktAsync start; the
			// results can therefore be collected only once.
			_asyncThread = null;

			return rc;
		}

		/// <summary>
		/// Returns 0 when nothing was pending, 1 when a running or finished but uncollected query
		/// was discarded, and -1 with the exception text if aborting throws.
		/// </summary>
		public static int AbortAsync( [ MarshalAs( UnmanagedType.BStr ) ] out string errorText )
		{
			try
			{
				errorText = "";

				if( _asyncWorker == null && _asyncThread == null )
				{
					return 0;
				}

				if( _asyncThread != null )
				{
					_asyncThread.Abort();
					_asyncThread = null;
				}

				_asyncWorker = null;

				return 1; // previously running
			}
			catch( Exception ex )
			{
				errorText = ex.ToString();
				return -1;
			}
		}

		/**
		 * Checks Internet connectivity by accessing a website and checking the reply message.
		 **/
		private static bool getResponseFromServer( string url, out string errorText )
		{
			errorText = "";

			try
			{
				WebClient wc = new WebClient();

				// Any non-empty body counts as reachable; a failed download returns false and
				// passes its exception text back.
				string responseString = wc.DownloadString( url );

				return ( responseString.Length > 0 );
			}
			catch( Exception ex )
			{
				errorText = ex.ToString();
				return false;
			}
		}

		/**
		 * The web serivce uses a padded 5-digit integer as input.
		 */
		private static string ensureLength5( string kundenNummer )
		{
			// Assumes a non-null argument; the only caller in this file checks for null or empty
			// first and otherwise passes the id returned by the service.
			if( kundenNummer.Length > 5 )
			{
				kundenNummer = kundenNummer.Substring( 0, 5 );
			}
			else if( kundenNummer.Length < 5 )
			{
				kundenNummer = kundenNummer.PadLeft( 5, '0' );
			}

			return kundenNummer;
		}

		/// <summary>
		/// Builds the client once and reuses it. The timeouts are read only here, so a new timeout
		/// takes effect only after a SetOpenTimeout or SetSendTimeout call has nulled _client.
		/// </summary>
		private static MivivelPortTypeClient getClient()
		{
			if( _client == null )
			{
				// If a non-UTF encoding is desired: use something else than TF-8
				// string is UTF-16, let's use UNICODE here
				string _soapAccessName = System.Text.Encoding.Unicode.GetString( Convert.FromBase64String(
					@"<add character to .ini file>" ) ); // UserName
				string _soapAccessKey = System.Text.Encoding.Unicode.GetString( Convert.FromBase64String(
					@"<add character to .ini file>" ) ); // UserPass

				EndpointAddress endpointAddress = new EndpointAddress( "http://www.mivivel.example/updater_v4/soap.php" );

				// TransportCredentialOnly with Basic sends the user name and password in the HTTP
				// request to this http endpoint, without message-level security.
				BasicHttpBinding basicHttpBinding = new BasicHttpBinding( BasicHttpSecurityMode.TransportCredentialOnly );
				basicHttpBinding.OpenTimeout = new TimeSpan( 0, 0, _openTimeoutS );
				basicHttpBinding.SendTimeout = new TimeSpan( 0, 0, _sendTimeoutS );
				basicHttpBinding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
				basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;

				_client = new MivivelPortTypeClient( basicHttpBinding, endpointAddress );
				_client.ClientCredentials.UserName.UserName = _soapAccessName;
				_client.ClientCredentials.UserName.Password = _soapAccessKey;
			}

			return _client;
		}
	}
}
