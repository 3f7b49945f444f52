// Stand-in for third-party namespaces that the game only imports: each file below says `using X;` but uses no type of X, so X only has to exist.
// Battlehub.RTHandles (Net/GProtocol.3.cs), Cysharp.Text (Match/Box_Joystick.cs), NaughtyAttributes and Coffee.UIEffects (LeagueLineupCardItemUI.cs),
// Coffee.UIEffects.UITransitionEffectParam (League/LeagueResultBoxUI.cs), SRDebugger (ItemManager.cs), Soomla.Store (gameGlobal.cs),
// Utage (OffenceCatchState.cs), UnityEngine.Assertions (Match/DCoreFunc.cs), Sqlite (Net/GProtocol_MyClub.cs, Net/GProtocol_MyClubAuction.cs),
// ClientCommon (AlarmBox/Box_Alarm.cs, Match/Box_MatchFramework_Def.cs …), UDT and InGameCamera (Match/Box_Joystick.cs, Match/Box_MatchFramework_Def.cs),
// DATA (PlayerExpTBL.cs, PlayerDefinePositionIdTBL.cs, LeagueSeason/SeriesType.cs …), GameDataEnum (DefenseConst_No_TBL.cs, DefenseValueContainer.cs, Match/AI/AIHeadLookAt.cs).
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
