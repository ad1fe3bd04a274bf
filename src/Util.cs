using UnityEngine;

/// <summary>
/// Logging shared by every class. Nothing is written unless _bEnableLogging is on.
/// </summary>
public static class Util
{
    public static bool _bEnableLogging = false;

    public static void WriteLog(string _sClass, string _sMethod, string _sText)
    {
        if ( !_bEnableLogging )
            return;

        Debug.Log(_sClass + "." + _sMethod + ": " + _sText);
    }
}
