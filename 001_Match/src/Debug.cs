/*
 * Replaces Unity's Debug with no-op methods: logging, line drawing, asserts and breaks all do
 * nothing, while isDebugBuild still reads Unity's real flag.
 */
using System;
using UnityEngine;


/// <summary>
/// Declared in the global namespace, this type takes precedence over UnityEngine.Debug for
/// unqualified Debug calls in global-namespace code, even where UnityEngine is imported.
/// </summary>
public static class Debug
{
    public static bool isDebugBuild { get { return UnityEngine.Debug.isDebugBuild; } }

    /// <summary>
    /// Arguments are still evaluated at each call site, so costly message building or conditions
    /// still run even though nothing is done with them.
    /// </summary>
    public static void Log(object message)
    {
    }

    public static void Log(object message, UnityEngine.Object context)
    {

    }

    public static void LogError(object message)
    {
    }

    public static void LogError(object message, UnityEngine.Object context)
    {

    }

    public static void LogWarning(object message)
    {

    }

    public static void LogWarning(object message, UnityEngine.Object context)
    {

    }

    public static void LogException(System.Exception ex)
    {

    }

    public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0.0f, bool depthTest = true)
    {
    }

    public static void DrawRay(Vector3 start, Vector3 dir, Color color = default(Color), float duration = 0.0f, bool depthTest = true)
    {
    }

    public static void Assert(bool condition)
    {
    }

    public static void LogFormat(string format, params object[] args)
    {
    }

    public static void LogFormat(UnityEngine.Object context, string format, params object[] args)
    {
    }

    public static void LogWarningFormat(string format, params object[] args)
    {
    }

    public static void LogErrorFormat(string format, params object[] args)
    {
    }

    public static void Break()
    {
    }

    public static void DebugBreak()
    {
    }
}
