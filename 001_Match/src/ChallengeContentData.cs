//-- Desc : one row of the challenge contents list: a daily or weekly content (Challenge.Content is built from it)
public class ChallengeContentData
{
	public int TID;					// content TID
	public int modeType;			// Challenge.Mode (1 : daily, 2 : weekly)
	public int nameStringTID;		// string : content name
	public int contentKind;			// kind of content (tie break, homerun race ...)
	public int basePlayCount;		// play count given each period
	public int playCountBuyType;	// MoneyType of buying a play
	public int playCountBuyPrice;	// price of buying a play
	public int allTimeOpenState;	// 1 : always open
	public int openState;			// 1 : open
	public int displayPriority;		// lobby order
	public int stageTID;			// stage of the content
	public int uiSettingTID;		// ChallengeUISettingTBL
}
