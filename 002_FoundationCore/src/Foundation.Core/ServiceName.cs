/*
 * Enums naming service actions, repeat modes and store types.
 */
namespace Foundation.Core;

public enum ServiceName
{
	/// <summary>
	/// None is -1, so ShowMainWindow takes 0 and later members count up from it.
	/// </summary>
	None = -1,
	ShowMainWindow,
	ToggleBoom,
	ToggleSurround,
	ToggleEqualizer,
	SwitchEqualizer,
	SwitchDevice,
}

public enum RepeatMode
{
	None,
	One,
	All
}

public enum StoreType
{
	WebStore,
	Steam,
	MicrosoftStore
}
