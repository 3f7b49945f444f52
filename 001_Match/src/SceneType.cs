/// <summary>
/// Scene ids skip 3 and 4: MainMenuScene is 5, GamePlayScene 11, BreakScene -1.
/// </summary>
public enum SceneType
{
    None = 0,
    LogoScene = 1,
    LoginScene = 2,
    MainMenuScene = 5,
    MyClubScene,
    QuickMatchScene,
    LeagueScene,
    ChampionshipScene,
    ChallengeScene,
    GamePlayScene,
    BreakScene = -1,
}
