/// <summary>
/// Three integer-backed enumerations: alignment positions, connection stages from disconnected
/// through initializing, and numbered disconnect causes.
/// </summary>
public enum Alignment : int {
	None = 0,
	LeftTop = 1,
	RightTop = 2,
	LeftBot = 3,
	RightBot = 4,
	MiddleTop = 5,
	MiddleBot = 6,
}

public enum ConnectionState : int {
	Disconnected = 0,
	Connecting = 1,
	Connected = 2,
	Disconnecting = 3,
	InitializingApplication = 4,
}

public enum DisconnectCause : int {
	ExceptionOnConnect = 1023,
	TimeoutDisconnect = 1040,
	InternalReceiveException = 1039,
	DisconnectByServer = 1041,
	DisconnectByServerLogic = 1043,
	DisconnectByServerUserLimit = 1042,
	Exception = 1026,
}
