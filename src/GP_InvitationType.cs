/// <summary>
/// Two invitation kinds, real-time and turn-based, numbered by their position.
/// </summary>
public enum GP_InvitationType {
	INVITATION_TYPE_REAL_TIME,   // 0
	INVITATION_TYPE_TURN_BASED   // 1
}
