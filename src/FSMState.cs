/// <summary>
/// One state of a FiniteStateMachine; entity is the machine's owner, handed over when the state
/// is registered.
/// </summary>
public abstract class FSMState<TEntity, TStateID>
{
	public TEntity entity { get; internal set; }

	public abstract TStateID stateID { get; }

	public virtual void Enter()
	{
	}

	public virtual void Execute()
	{
	}
}
