/// <summary>
/// The buttons a message box shows.
/// </summary>
public enum enMessageBoxType
{
	enMessageBoxType_OK,
	enMessageBoxType_OK_CACNEL,
}

/// <summary>
/// The button the player pressed in a message box.
/// </summary>
public enum enMessageBoxResult
{
	enMessageBoxType_OK,
	enMessageBoxType_CANCEL,
}

public delegate void MessageBoxCallback(enMessageBoxResult result);
