/// <summary>
/// The lobby's sound effects; each plays Resources/Sound/&lt;name&gt;.wav.
/// </summary>
public enum SoundType
{
	Click,
}
