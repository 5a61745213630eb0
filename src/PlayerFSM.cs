/// <summary>
/// The states of a player: in its homebase, outside it leaving a trail, dead awaiting the continue
/// decision (Limbo), and terminated. A change runs the player's <State>_Enter hook, and each frame
/// runs the current state's <State>_Update hook.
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

	readonly PlayerController player;

	public States state { get; private set; }

	public PlayerFSM(PlayerController player)
	{
		this.player = player;
	}

	public void ChangeState(States state)
	{
		this.state = state;
		if (state == States.Inside)
			player.Inside_Enter();
		else if (state == States.Terminated)
			player.Terminated_Enter();
	}

	public void Update()
	{
		if (state == States.Outside)
			player.Outside_Update();
	}
}
