/*
 * Keeps progress and settings as integers in PlayerPrefs under fixed keys. Per-character and
 * per-level entries add the id or level number to a key prefix. Flags are stored as 1 or 0 and
 * read back as bools, with a default for keys that were never saved.
 */
using UnityEngine;

/// <summary>
/// Saved progress and settings, kept in PlayerPrefs.
/// </summary>
public static class Data
{
    /// <summary>
    /// A stored value counts as true only when it equals _ENABLED.
    /// </summary>
    public const int _ENABLED = 1;
    public const int _DISABLED = 0;

    /// <summary>
    /// Cost in stars of each character, indexed by character id; the first one is free.
    /// </summary>
    public static int[] _CHARACTER_DATA = { 0, 25, 50, 100, 150, 250 };

    private const string _sKEY_MUSIC = "music";
    private const string _sKEY_SOUNDS = "sounds";
    private const string _sKEY_CHARACTER = "character";
    /// <summary>
    /// For example, character 3's key is "character_unlocked_3".
    /// </summary>
    private const string _sKEY_CHARACTER_UNLOCKED = "character_unlocked_";
    /// <summary>
    /// For example, level 12's completion is stored under "level_completed_12".
    /// </summary>
    private const string _sKEY_LEVEL_COMPLETED = "level_completed_";
    private const string _sKEY_LEVEL_UNLOCKED = "level_unlocked_";
    private const string _sKEY_STARS = "stars";

    // Music and sounds are on until they are saved off.
    public static bool LoadMusicSettings()
    {
        return PlayerPrefs.GetInt(_sKEY_MUSIC, _ENABLED) == _ENABLED;
    }

    public static void SaveMusicSettings(int _iValue)
    {
        // Any value is saved as given, but only 1 reads back as on in LoadMusicSettings.
        PlayerPrefs.SetInt(_sKEY_MUSIC, _iValue);
    }

    public static bool LoadSoundsSettings()
    {
        return PlayerPrefs.GetInt(_sKEY_SOUNDS, _ENABLED) == _ENABLED;
    }

    public static int LoadSelectedCharacter()
    {
        // With nothing saved, the first character, id 0, is selected.
        return PlayerPrefs.GetInt(_sKEY_CHARACTER, 0);
    }

    public static void SaveSelectedCharacter(int _iCharacterID)
    {
        PlayerPrefs.SetInt(_sKEY_CHARACTER, _iCharacterID);
    }

    public static bool IsCharacterUnlocked(int _iCharacterID)
    {
        // A character that was never saved reads as locked.
        return PlayerPrefs.GetInt(_sKEY_CHARACTER_UNLOCKED + _iCharacterID, _DISABLED) == _ENABLED;
    }

    public static void SaveUnlockedCharacter(int _iCharacterID)
    {
        PlayerPrefs.SetInt(_sKEY_CHARACTER_UNLOCKED + _iCharacterID, _ENABLED);
    }

    public static bool LoadLevelCompleted(int _iLevel)
    {
        return PlayerPrefs.GetInt(_sKEY_LEVEL_COMPLETED + _iLevel, _DISABLED) == _ENABLED;
    }

    public static void SaveLevelCompleted(int _iLevel)
    {
        PlayerPrefs.SetInt(_sKEY_LEVEL_COMPLETED + _iLevel, _ENABLED);
    }

    public static bool LoadLevelUnlocked(int _iLevel)
    {
        // A level that was never saved reads as locked.
        return PlayerPrefs.GetInt(_sKEY_LEVEL_UNLOCKED + _iLevel, _DISABLED) == _ENABLED;
    }

    public static void SaveLevelUnlocked(int _iLevel)
    {
        PlayerPrefs.SetInt(_sKEY_LEVEL_UNLOCKED + _iLevel, _ENABLED);
    }

    public static int LoadEarnedStars()
    {
        // With nothing saved, the star total is 0.
        return PlayerPrefs.GetInt(_sKEY_STARS, 0);
    }

    public static void SaveEarnedStars(int _iStars)
    {
        // Saves the whole total, replacing the previous value, so callers pass the new sum rather
        // than the stars just earned.
        PlayerPrefs.SetInt(_sKEY_STARS, _iStars);
    }
}
