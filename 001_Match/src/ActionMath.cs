//-- Desc : math helpers of the play modules (imported as MATH; nothing of it is used yet)
public static class ActionMath
{
}
