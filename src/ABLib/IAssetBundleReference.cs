/*
 * A disposable handle that gives access to one asset bundle resource.
 */
using System;

namespace BridaFen.ABLib {
	public interface IAssetBundleReference: IDisposable {
		IAssetBundleResource Resource { get; }
	}
}
