//-- Desc : an event that reports its end through dgEventFinish
public interface IEvent
{
}
