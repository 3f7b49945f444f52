//-- Desc : the kinds of money an account holds
public enum MoneyType
{
	Gold,
	Cash,
	Mileage,
	MyClubTP,
	MyClubSP,
	MyClubTeamSP,
	ChallengePoint,

	Max
}
