/*
 * Holds the achievement identifiers for five experience levels as string constants, so callers
 * refer to them by name instead of by literal text.
 */
using UnityEngine;

public static class CGPid {
	
	public const string achievement_experience_level_1 = "ACHIEVEMENT_ID_1";
	public const string achievement_experience_level_2 = "ACHIEVEMENT_ID_2";
	public const string achievement_experience_level_3 = "ACHIEVEMENT_ID_3";
	public const string achievement_experience_level_4 = "ACHIEVEMENT_ID_4";
	public const string achievement_experience_level_5 = "ACHIEVEMENT_ID_5";
	

}
