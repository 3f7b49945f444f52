// Stand-in for third-party namespaces that the game only imports: each file below says `using X;` but uses no type of X, so X only has to exist.
// Battlehub.RTHandles (Net/GProtocol.ChampionshipRoom.cs), Cysharp.Text (Match/Box_Joystick.cs), NaughtyAttributes and Coffee.UIEffects (LeagueLineupCardItemUI.cs),
// Coffee.UIEffects.UITransitionEffectParam (League/LeagueResultBoxUI.cs), SRDebugger (ItemManager.cs), Soomla.Store (gameGlobal.cs),
// Utage (OffenceCatchState.cs), UnityEngine.Assertions (Match/DCoreFunc.cs), Sqlite (Net/GProtocol_MyClub.cs, Net/GProtocol_MyClubAuction.cs),
// ClientCommon (AlarmBox/Box_Alarm.cs, Match/Box_MatchFramework_Def.cs …), UDT and InGameCamera (Match/Box_Joystick.cs, Match/Box_MatchFramework_Def.cs),
// DATA (PlayerExpTBL.cs, PlayerDefinePositionIdTBL.cs, LeagueSeason/SeriesType.cs …), GameDataEnum (DefenseConst_No_TBL.cs, DefenseValueContainer.cs, Match/AI/AIHeadLookAt.cs).
// soldenia.rs.tbl/.enums/.packet (DTimeExpectManager.cs, gameGlobal.cs), UserHabitSDK (gameGlobal.cs), UserHabit (LeagueSeason/Utility.cs),
// Userhabit, Prota, Prota.Unity, Manager, Manager.Factory, Manager.Data (Net/GProtocol_MyClub.cs, Net/GProtocol_MyClubAuction.cs),
// Teldetec.Framework.State and Teldetec.Memory (QuickMatchScene.cs, QuickMatchSceneManager.cs, QuickMatchSubScene.cs),
// Classes, Classes.Misc and Ngi (QuickMatchSceneUI.cs), Cs (League/AutoPlayer.cs, League/Auto/Config.cs), Opc.Zaldelin (LeagueSeason/TeamRecordInfo.cs, MainMenu/RankerEx.cs),
// Communication.ReceivePacket (League/LeagueResultBoxUI.cs, LeagueResultSceneUI.cs), AssetBundles (ChallengeManager.cs, League/Box_League.cs, League/GameMvpPointType.cs, Mission/GrowthState.cs),
// Global, Lightbox and Browser (Net/GProtocol.LeagueHrDerbyPostseason.cs), Constants (Net/GProtocol.MissionMyClubInfo.cs), XmlData and XmlData.Message (Championship/*Mode.cs, League/AutoPlayer.cs, League/FameInfo.cs).
// SceneEvent, Network, Network.MyClub, Data.MyClub, Externals.UserhabitPlugin (MyClub/MyClubManager.cs, MyClub/Training.cs), PacketType (Net/GProtocol.VersusQueueHighlight.cs),
// Packet_Home, Packet_RealTime, Packet_QuickMatch (Net/GProtocol.NetworkMatchRoom.cs), DataTable and SimpleDebugLog (Net/GProtocol.ChampionshipTournament.cs), Line_DelayedInitializer (DailyMission.cs),
// Message and UnitHolder (ChampionshipCustomMemberItemUI.cs, Championship/RoomPasswordInput/*.cs), SK.Steam (ChampionshipOfficialMatchStartScene.cs).
// PlayData (DPlayerFunc.cs, DRunToBaseFunc.cs, DTagFunc.cs, DThrowFunc.cs).
// Game (ChampionshipCustom*Scene*.cs), Game.Match (Manage/Record/Utility.cs), GameDBData (Match/Team.cs), KneadCamera (Match/GameCamera.cs),
// GameCommon (Net/GProtocol.ChampionshipTournament.cs), Lorrotix.UI.TweenUIEffect (GoodCardFX.cs), GarraRix.Control (PhysicsUtil.cs).
// The game's own namespaces below are imported the same way, with no type of them used:
// Net.Db (Net/GProtocol.LeagueHrDerbyPostseason.cs), Net.Threading and Manage.Listener/.Notification/.Account/.Security/.Web/.FBInvite/.Tips (Net/GProtocol_MyClub*.cs),
// Manage.Local (RosterFactory.cs, League/AutoPlayer.cs, League/FameInfo.cs, League/Auto/Config.cs, ChampionshipCustom*Scene*.cs), Manage.Localize (ChampionshipCustomRoom*.cs, Championship/RoomPasswordInput/…BoxUI.cs),
// Manage.Data (Match/MatchUtility.cs, Net/MyClubVersus.cs), Manage.Setting (Match/MatchUtility.cs), Manage.Etc (League/FameInfo.cs),
// Manage.Communication (League/AutoPlayer.cs), Manage.Progress (QuickMatchPrepareTeamUI.cs). (Manage.Emblem is a real namespace: Manage/Emblem/Utility.cs.)
// Inside namespace Manage a bare Local, Data, Account, Web … binds these namespaces before an imported type of that name. Manage.Net and Manage.Text are left out
// on purpose (they would capture `Net.` and `Text` in Manage's own files): their using lines are dropped instead.
namespace Battlehub.RTHandles { }
namespace Cysharp.Text { }
namespace NaughtyAttributes { }
namespace SRDebugger { }
namespace Soomla.Store { }
namespace Utage { }
namespace UnityEngine.Assertions { }
namespace Coffee.UIEffects.UITransitionEffectParam { }
namespace Sqlite { }
namespace ClientCommon { }
namespace UDT { }
namespace InGameCamera { }
namespace DATA { }
namespace GameDataEnum { }
namespace soldenia.rs.tbl { }
namespace soldenia.rs.enums { }
namespace soldenia.rs.packet { }
namespace UserHabitSDK { }
namespace UserHabit { }
namespace Userhabit { }
namespace Prota.Unity { }
namespace Manager.Factory { }
namespace Manager.Data { }
namespace Teldetec.Framework.State { }
namespace Teldetec.Memory { }
namespace Classes.Misc { }
namespace Ngi { }
namespace Cs { }
namespace Opc.Zaldelin { }
namespace Communication.ReceivePacket { }
namespace AssetBundles { }
namespace Global { }
namespace Lightbox { }
namespace Browser { }
namespace Constants { }
namespace Net.Db { }
namespace Net.Threading { }
namespace Manage.Listener { }
namespace Manage.Notification { }
namespace Manage.Account { }
namespace Manage.Security { }
namespace Manage.Web { }
namespace Manage.FBInvite { }
namespace Manage.Tips { }
namespace Manage.Local { }
namespace Manage.Localize { }
namespace Manage.Data { }
namespace Manage.Setting { }
namespace Manage.Etc { }
namespace Manage.Communication { }
namespace Manage.Progress { }
namespace XmlData.Message { }
namespace SceneEvent { }
namespace Network.MyClub { }
namespace Data.MyClub { }
namespace Externals.UserhabitPlugin { }
namespace PacketType { }
namespace Packet_Home { }
namespace Packet_RealTime { }
namespace Packet_QuickMatch { }
namespace DataTable { }
namespace SimpleDebugLog { }
namespace Line_DelayedInitializer { }
namespace Message { }
namespace UnitHolder { }
namespace SK.Steam { }
namespace PlayData { }
namespace Game.Match { }
namespace GameDBData { }
namespace KneadCamera { }
namespace GameCommon { }
namespace Lorrotix.UI.TweenUIEffect { }
namespace GarraRix.Control { }
