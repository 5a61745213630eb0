// skeleton: finished by the Round work
/// <summary>
/// The states of a player: in its homebase, outside it leaving a trail, dead awaiting the continue
/// decision (Limbo), and terminated.
/// </summary>
public class PlayerFSM
{
	public enum States
	{
		Inside,
		Outside,
		Limbo,
		Terminated
	}

	public void ChangeState(States state)
	{
	}
}
