/// <summary>
/// Game-wide state that lives across scene loads: the chosen mode and level, the run's flags and
/// counts, and the sound setting, 1 on and 0 off.
/// </summary>
public static class ECDGlobalVariables {

	public static bool ObjectiveMood;
	public static bool ObjectiveMoodLevel1, ObjectiveMoodLevel2, ObjectiveMoodLevel3, ObjectiveMoodLevel4;
	public static bool TimeTrialMood;
	public static bool TimeTrialMoodLevel1, TimeTrialMoodLevel2, TimeTrialMoodLevel3, TimeTrialMoodLevel4;
	public static bool EndLessMode;

	public static bool isGameover, isLevelComplate, isEnemyDead, isPause;
	public static bool CarCollided, NitroMood, Siren;

	public static int User_Bullets, TotalEnemyDestroyed, TotalInnocentDestroyed;
	public static int TimeTrialMood_Time;

	// The level pickers set the listener volume from Sound, and on a first run nothing sets it
	// before they do, so it starts on.
	public static int Sound = 1;
}
