/// <summary>
/// Shop entry points numbered 0 to 6; unlike its siblings, it has no Max member.
/// </summary>
public enum ShopIntro
{
    None = 0,
    MainTop,
    MyClub_Main,
    League_Main,
    League_Game,
    UserInfo,
    Quick_Uniform,
}
