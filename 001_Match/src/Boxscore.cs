//-- Desc : imported with "using static" by QuickMatchSceneUI; nothing of it is used
public static class Boxscore
{
}
