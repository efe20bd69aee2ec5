using UnityEngine;


//An enumeration describing the mode of sending data.
public enum GK_MatchSendDataMode  {
	/// <summary>
	/// Same codes as GP_RTM_MessageType: 0 reliable, 1 unreliable.
	/// </summary>
	RELIABLE = 0, 
	UNRELIABLE = 1
}
