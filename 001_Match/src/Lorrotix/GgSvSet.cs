/*
 * Holds a global isSecurity flag and LogBreak, which logs an error, calls Debug.Break to pause the
 * editor, and returns false.
 */
using UnityEngine;

namespace Lorrotix
{
    public static class GgSvSet
    {
        public static bool LogBreak(string log)
        {
            Debug.LogError(log);
            Debug.Break();
            return false;
        }

        // 보안 설정.
        static public bool isSecurity = true;

    }
}
