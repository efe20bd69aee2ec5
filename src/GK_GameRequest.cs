using UnityEngine;




/// <summary>
/// Accepted is 0, so an unset response reads as accepted.
/// </summary>
public enum GK_InviteRecipientResponse {
		Accepted = 0,
		Declined = 1,
		Failed = 2,
		Incompatible = 3, 
		UnableToConnect = 4, 
		NoAnswer = 5, 
}


/*
*  Use to specify the size of the requested player photo.
*/
public enum GK_PhotoSize {
		GKPhotoSizeSmall = 0,
		GKPhotoSizeNormal = 1
}
