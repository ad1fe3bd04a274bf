using System;
using UnityEngine;

/// <summary>
/// Holds the app, game, level and text configs. Init must run before any of them is read; the
/// level config is replaced each time a level file is loaded as the actual one.
/// </summary>
public class ConfigManager : MonoBehaviour
{
    public bool _bIsInited;

    public AppConfig _confApp;
    public GameConfig _confGame;
    public LevelConfig _confLevel;
    public TextConfig _confText;

    public void Init()
    {
        _confApp = new AppConfig();
        _confGame = new GameConfig();
        _confLevel = new LevelConfig();

        _confText = GetComponent<TextConfig>();
        _confText.loadConfig(new TextConfigData());

        _bIsInited = true;
    }

    /// <summary>
    /// Reads "world/levelsN" from Resources, an array of eElementEditor numbers such as
    /// "[ 0, 4, 2]". The level is kept as the actual one only when _bSetAsActual is true.
    /// </summary>
    public LevelConfig loadLevelWithPath(string _sPath, bool _bSetAsActual)
    {
        TextAsset _taLevel = Resources.Load<TextAsset>(_sPath);
        string[] _sValues = _taLevel.text.Split(new char[] { '[', ']', ',', ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

        LevelConfig _confNewLevel = new LevelConfig();
        _confNewLevel._eElements = new eElementEditor[_sValues.Length];

        for ( int i = 0 ; i < _sValues.Length ; i++ )
            _confNewLevel._eElements[i] = (eElementEditor)int.Parse(_sValues[i]);

        if ( _bSetAsActual )
            _confLevel = _confNewLevel;

        return _confNewLevel;
    }
}
