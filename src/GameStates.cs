namespace GamePlay
{
	/// <summary>
	/// The states GameStateManager's event passes; nothing names one yet.
	/// </summary>
	public enum GameStates
	{
	}
}
