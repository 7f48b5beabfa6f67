/// <summary>
/// Paths of shared dialogs; a dialog opens by its path.
/// </summary>
public static class UiPrefabPath
{
	public const string S_DIALOG_LOADING_PREFAB_PATH = "Prefabs/Dialog/LoadingDialog";
}
