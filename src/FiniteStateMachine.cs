using System.Collections.Generic;

/// <summary>
/// Holds one state per id. ChangeState enters the new state, even when it is the same id, and may
/// be called again from inside Enter or Execute.
/// </summary>
public class FiniteStateMachine<TEntity, TStateID, TState> where TState : FSMState<TEntity, TStateID>
{
	readonly TEntity owner;
	readonly Dictionary<TStateID, TState> states = new Dictionary<TStateID, TState>();

	public FiniteStateMachine(TEntity owner)
	{
		this.owner = owner;
	}

	public TState CurrentState { get; private set; }

	public TStateID CurrentStateID { get { return CurrentState.stateID; } }

	public void RegisterState(TState state)
	{
		state.entity = owner;
		states[state.stateID] = state;
	}

	public void ChangeState(TStateID stateID)
	{
		CurrentState = states[stateID];
		CurrentState.Enter();
	}

	public void Update()
	{
		if (CurrentState != null)
			CurrentState.Execute();
	}
}
