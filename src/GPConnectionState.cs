using UnityEngine;



//Google Play Server Connection states
public enum GPConnectionState {
	/// <summary>
	/// Codes rise with progress; the default 0 means unconfigured, not disconnected.
	/// </summary>
	STATE_UNCONFIGURED  = 0,
	STATE_DISCONNECTED  = 1,
	STATE_CONNECTING    = 2,
	STATE_CONNECTED     = 3
}
