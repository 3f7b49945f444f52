/*
 * Defines a class with an empty constructor and no members, so its instances carry no data.
 */

namespace Challenge
{
    /// <summary>
    /// 옛날 시합 정보.
    /// </summary>
    public class ClassicMatch
    {
        public ClassicMatch()
        {

        }


    }
}
