/*
 * Registers a game object factory for CardDetailFactory that instantiates the card prefab assigned
 * to _cardPrefab.
 */
using BridaFen.Pulse.App.Factories;
using UnityEngine;
using Zenject;

public class RuneSwapConfirmModuleInstaller : MonoInstaller
{
    public GameObject _cardPrefab;

    public override void InstallBindings()
    {
        Container.BindGameObjectFactory<CardDetailFactory>(_cardPrefab);
    }
}
