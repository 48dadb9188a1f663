/*
 * Ranks asset bundle requests on five levels, Background 0 up to Foreground 4.
 */
using UnityEngine;

namespace BridaFen.ABLib {
	public enum AssetBundlePriorityType {
		Background,
		Low,
		Medium,
		High,
		Foreground
	}
}
