/// <summary>
/// Abstract contract for localization sources: game-name key, indexed text, sound names and
/// initialization.
/// </summary>
abstract class LocManagerBase
{
	abstract internal LocKey GetGameName ();
	abstract internal string GetText (int _index, LOC_TYPE type);
	abstract internal string GetSoundName (int _index);
	abstract internal void Init ();

	~LocManagerBase ()
	{
	}
}
