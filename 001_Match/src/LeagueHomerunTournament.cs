//-- Desc : one pairing of the league home run derby bracket: round, pairing number and the two entrant numbers (1..)
public class LeagueHomerunTournament
{
	public int	round;			//!< 라운드 (1부터)
	public int	index;			//!< 라운드 안의 대진 번호
	public int	player01;		//!< 원정 참가 번호
	public int	player02;		//!< 홈 참가 번호

	public LeagueHomerunTournament(int round, int index, int player01, int player02)
	{
		this.round = round;
		this.index = index;
		this.player01 = player01;
		this.player02 = player02;
	}
}
