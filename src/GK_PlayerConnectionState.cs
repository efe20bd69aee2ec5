using UnityEngine;



//An enumeration describing the connection state of a remote participant.
public enum GK_PlayerConnectionState {
	/// <summary>
	/// Unknown is 0, so an unset state reads as Unknown.
	/// </summary>
	Unknown = 0, 
	Connected = 1, 
	Disconnected = 2, 
}
