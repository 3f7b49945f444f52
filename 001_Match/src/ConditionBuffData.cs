/// <summary>
/// Four stats, pitcher control and breaking plus batter batting eye and contact, each take five
/// grades from Best to Worst, the reverse of ConditionState; value is group times five plus grade
/// offset, e.g. batter Good Contact is 3*5+1 = 16.
/// </summary>
public enum ConditionBuffData
{
	Pitcher_Condition_Best_Control = 0,
	Pitcher_Condition_Good_Control = 1,
	Pitcher_Condition_Normal_Control = 2,
	Pitcher_Condition_Bad_Control = 3,
	Pitcher_Condition_Worst_Control = 4,
	Pitcher_Condition_Best_Breaking = 5,
	Pitcher_Condition_Good_Breaking = 6,
	Pitcher_Condition_Normal_Breaking = 7,
	Pitcher_Condition_Bad_Breaking = 8,
	Pitcher_Condition_Worst_Breaking = 9,
	Batter_Condition_Best_BattingEye = 10,
	Batter_Condition_Good_BattingEye = 11,
	Batter_Condition_Normal_BattingEye = 12,
	Batter_Condition_Bad_BattingEye = 13,
	Batter_Condition_Worst_BattingEye = 14,
	Batter_Condition_Best_Contact = 15,
	Batter_Condition_Good_Contact = 16,
	Batter_Condition_Normal_Contact = 17,
	Batter_Condition_Bad_Contact = 18,
	Batter_Condition_Worst_Contact = 19,
	Max = 20
}
