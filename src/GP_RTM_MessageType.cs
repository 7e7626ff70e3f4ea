/// <summary>
/// Two message delivery kinds, reliable at 0 and unreliable at 1.
/// </summary>
public enum GP_RTM_MessageType {
	Reliable,
	Unreliable
}
