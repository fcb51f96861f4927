/// <summary>
/// Names music slots, and the tests index MusicController's clips array with Combat.
/// </summary>
public enum MusicQueue
{
	Combat
}
