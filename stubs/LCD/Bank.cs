// Stand-in for the account/bank SDK: the premium currency wallet and its bundles; a purchase never completes as paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LCD.Bank
{
	/// The bundles the bank stand-in lists.
	public static class BankSetup
	{
		public static List<VCBundle> Bundles = new List<VCBundle>
		{
			new VCBundle("evbera_100", 0.99, "$0.99", 100, "100 EVBERA"),
			new VCBundle("evbera_550", 4.99, "$4.99", 550, "550 EVBERA"),
			new VCBundle("evbera_1200", 9.99, "$9.99", 1200, "1200 EVBERA")
		};
	}

	public class Wallet
	{
		public int balance;

		public static void GetCurrentBalance(Action<Wallet, LCDError> callback)
		{
			var wallet = new Wallet();
			EngineLoop.Post(() => callback(wallet, null));
		}
	}

	public class VCBundle
	{
		public string sku;
		public double price;
		public double usdPrice;
		public string displayPrice;
		public int value;
		public string detail;

		public VCBundle(string sku, double price, string displayPrice, int value, string detail)
		{
			this.sku = sku;
			this.price = price;
			usdPrice = price;
			this.displayPrice = displayPrice;
			this.value = value;
			this.detail = detail;
		}

		public static void GetAsList(Action<List<VCBundle>, LCDError> callback)
		{
			var bundles = new List<VCBundle>(BankSetup.Bundles);
			EngineLoop.Post(() => callback(bundles, null));
		}

		/// Answers cancelled and unpaid.
		public void Purchase(Action<Wallet, LCDError> callback)
		{
			Debug.Log("LCD VCBundle.Purchase " + sku);
			EngineLoop.Post(() => callback(null, new LCDError(LCDError.ErrorType.CANCEL, "Purchase not completed: payments are not available here")));
		}
	}
}
