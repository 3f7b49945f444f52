//-- Desc : a state that TStateManager drives: Enter when changed to, Execute each update, Exit when left
public interface IState
{
	void Enter();
	void Execute();
	void Exit();
}
