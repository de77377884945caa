/*
 * Runs the customer and product check once synchronously, then starts the asynchronous variant,
 * polls GetAsyncStatus every 100 ms while it returns 0, and only then fetches the results with
 * GetAsyncResults.
 */
using System;
using System.Threading;

// Does the calling program's part: checks a customer and product, synchronously and asynchronously.
// Usage: UpdaterExample.exe <customer number> <product number> [language]
class Program
{
    static void Main(string[] args)
    {
        string kunde = args.Length > 0 ? args[0] : "";
        // Missing arguments default to an empty customer, product 0 and "de-DE"; a non-numeric
        // product makes int.Parse throw before any call is made.
        int produkt = args.Length > 1 ? int.Parse(args[1]) : 0;
        string sprache = args.Length > 2 ? args[2] : "de-DE";
        string nr, name, err;
        int ok;

        int rc = Updater.Updater.CheckKundeNProdukt(kunde, produkt, sprache, out nr, out name, out ok, out err);
        Console.WriteLine("CheckKundeNProdukt: {0}, produktOk {1}, kunde '{2}' '{3}', text: {4}", rc, ok, nr, name, err);

        rc = Updater.Updater.CheckKundeNProduktAsync(kunde, produkt, sprache, out err);
        Console.WriteLine("CheckKundeNProduktAsync: {0} {1}", rc, err);
        while ((rc = Updater.Updater.GetAsyncStatus()) == 0)
            Thread.Sleep(100);
        Console.WriteLine("GetAsyncStatus: {0}", rc);
        rc = Updater.Updater.GetAsyncResults(out nr, out name, out ok, out err);
        Console.WriteLine("GetAsyncResults: {0}, produktOk {1}, kunde '{2}' '{3}', text: {4}", rc, ok, nr, name, err);
    }
}
