/// <summary>
/// Both message enums number reliable as 0 and unreliable as 1; in room status, -1 is the default
/// variant.
/// </summary>
public enum GP_RTM_MessageType {
	Reliable   = 0,
	Unreliable = 1
}

public enum GP_RTM_PackageType {
	RELIABLE   = 0,
	UNRELIABLE = 1
}

public enum GP_RTM_RoomStatus {
	ROOM_VARIANT_DEFAULT      = -1,
	ROOM_STATUS_INVITING      = 0,
	ROOM_STATUS_AUTO_MATCHING = 1,
	ROOM_STATUS_CONNECTING    = 2,
	ROOM_STATUS_ACTIVE        = 3
}
