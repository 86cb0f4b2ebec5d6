// GSSAndroidInApp, plain stand-in for the billing plug-in: it records each purchase request and
// answers unpaid. Only a test's own call to ReportPurchase reports a purchase to the listener.
using System.Collections.Generic;

namespace GSSAndroidInApp
{
	public interface IinAppPurchaseEvents
	{
		void PurchaseSuccessful(string SKU);
	}

	public static class AndroidInAppPurchases
	{
		static readonly List<string> requests = new List<string>();
		static readonly Dictionary<string, IinAppPurchaseEvents> listeners = new Dictionary<string, IinAppPurchaseEvents>();

		/// <summary>The SKUs asked for, in order.</summary>
		public static IReadOnlyList<string> Requests { get { return requests; } }

		public static void PurchaseItem(string SKU, IinAppPurchaseEvents listener)
		{
			requests.Add(SKU);
			listeners[SKU] = listener;
		}

		/// <summary>For a test only: the store reports that the SKU asked for was paid.</summary>
		public static void ReportPurchase(string SKU) { listeners[SKU].PurchaseSuccessful(SKU); }

		internal static void Reset()
		{
			requests.Clear();
			listeners.Clear();
		}
	}
}
