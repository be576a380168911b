/// <summary>
/// Game state enum with a single member, none.
/// </summary>
public enum GameState {
	none
}
