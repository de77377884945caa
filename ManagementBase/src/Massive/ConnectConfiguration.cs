/*
 * Process-wide settings for Massive: InitDll fills ConnectionString, and ProviderName falls back
 * to System.Data.Odbc until a non-null value is set.
 */
using System.Data.Common;
using System.Dynamic;
using Newtonsoft.Json;

namespace Massive
{
	public static class ConnectConfiguration
	{
		private static string _provider;

		public static string ConnectionString { get; set; }

		public static string ProviderName
		{
			get { return _provider ?? "System.Data.Odbc"; }
			set { _provider = value; }
		} 
	}
}
