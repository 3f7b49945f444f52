//-- Desc : a state of the login sequence, driven by TStateManager<LoginSequence>
public interface ILoginSequence : IState
{
}
