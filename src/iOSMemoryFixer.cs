/*
 * Forces a garbage collection, then unloads unused assets, whenever iOSMemoryWarningReceiver is
 * called; msg is ignored.
 */
using UnityEngine;

public class iOSMemoryFixer : MonoBehaviour
{
	public void iOSMemoryWarningReceiver(string msg)
	{
		System.GC.Collect();
		
		Resources.UnloadUnusedAssets();
	}
}
