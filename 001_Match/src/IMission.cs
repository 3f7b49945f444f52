// 미션류 (Achievement, DailyMission, Hof, Mission.Growth) 의 표시용 인터페이스
public interface IMission
{
}
