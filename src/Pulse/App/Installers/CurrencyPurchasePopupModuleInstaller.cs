/*
 * Zenject installer that binds the currency purchase button factory, the purchase repository and
 * the purchase service interfaces each to one shared instance of its concrete class.
 */
using Zenject;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.PurchaseModule.Repositories;
using BridaFen.Pulse.Domain.PurchaseModule.Services;



namespace BridaFen.Pulse.App.Installers {
	public class CurrencyPurchasePopupModuleInstaller : MonoInstaller  {
	
		public override void InstallBindings ()
		{
			//Bind Factories

			Container.Bind<ICurrencyPurchaseButtonFactory> ().ToSingle<CurrencyPurchaseButtonFactory> ();

			//Bind Repositories
			Container.Bind<IPurchaseRepository> ().ToSingle<PurchaseRepository> ();

			//Bind Services
			Container.Bind<IPurchaseService> ().ToSingle<PurchaseService> ();

		}
	}
}
