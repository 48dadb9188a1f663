/*
 * Registers a factory that builds base cards from the prefab set in the inspector.
 */
using BridaFen.Pulse.App.Factories;

using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Installers
{
	public class BaseCardInstaller : MonoInstaller
	{
		public GameObject _baseCardPrefab;

		public override void InstallBindings()
		{
			this.Container.BindGameObjectFactory<BaseCardFactory>( this._baseCardPrefab );
		}
	}
}
