/// <summary>
/// Two achievement kinds, standard and incremental, numbered by their position.
/// </summary>
public enum GPAchievementType {
	TYPE_STANDARD,     // = 0
	TYPE_INCREMENTAL   // = 1
}
