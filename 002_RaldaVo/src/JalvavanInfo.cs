/*
 * Holds the SDK's numeric version code and version name as static fields.
 */
using UnityEngine;

public class JalvavanInfo
{
    public JalvavanInfo()
    {
    }

    public static int JALVAVAN_SDK_VERSION_CODE = 14;
    public static string JALVAVAN_SDK_VERSION_NAME = "0.9.9";
}
