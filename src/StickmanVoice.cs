/// <summary>
/// Names voice clips, and each value indexes Stickman.voices, so Panic is 0.
/// </summary>
public enum StickmanVoice
{
	Panic
}
