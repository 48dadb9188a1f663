/*
 * On Awake, creates an asset bundle installer and initializes it with version 0, passing success
 * and error callbacks that do nothing.
 */
using UnityEngine;
using BridaFen.Pulse.Domain.AssetBundles;


namespace AssemblyCSharp
{
    public class SetupAssetBundlesTest : MonoBehaviour
    {

        void Awake()
        {
            AssetBundlesInstaller installer = new AssetBundlesInstaller();
            int fakeVersion = 0;
            installer.Initialize(fakeVersion, OnAssetBundlesInstallSuccess, OnAssetBundlesInstallError);
        }

        public void OnAssetBundlesInstallSuccess()
        {
        }

        public void OnAssetBundlesInstallError( System.Exception e)
        {
        }
    }
}
