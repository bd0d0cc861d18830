/// <summary>
/// The actions of the in-race buttons (PauseMenu.btn), in the order its switch lists them.
/// </summary>
public enum sPause
{
	Home,
	Next,
	Replay,
	home,
	Play,
	Nitro,
	Pause,
	Resume,
	reset
}

/// <summary>
/// The actions of the main-menu buttons (mainmenu.btn), in the order its switch lists them.
/// </summary>
public enum Status
{
	Next,
	More,
	More_games,
	home,
	Setting,
	simulation_auto,
	simulation_manual,
	Start,
	Rateus
}

/// <summary>
/// The two picker arrows (arrow_track.btn).
/// </summary>
public enum Arrow_track
{
	Next,
	Back
}
