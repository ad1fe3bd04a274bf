/*
 * Stores localized strings in a table indexed by language and text id. loadConfig builds the table
 * from a TextConfigData and picks a language from the device's system language, so it must run
 * before any lookup. Each entry may hold a text, a '~' and a font size. getString returns the part
 * before the first '~', getFullString returns the whole entry, and getTextHeight parses the size
 * part. Lookups that fail a range check, or that find an empty entry, return the string "NaN".
 */
using UnityEngine;
using System;



public class TextConfig : MonoBehaviour
{
    /// <summary>
    /// Language ids form the first index of _sAllTexts.
    /// </summary>
    public const int _LANG_SK = 0;
    public const int _LANG_EN = 1;
    public const int _LANG_DE = 2;
    public const int _LANG_FR = 3;
    public const int _LANG_PT = 4;
    public const int _LANG_ES = 5;
    public const int _LANG_IT = 6;
    private const int _LANG_TOTAL = _LANG_IT + 1;

    /// <summary>
    /// Text ids form the second index of _sAllTexts; _TEXT_TOTAL is their count.
    /// </summary>
    public const int _TEXT_RESTART	 				= 0; 
    public const int _TEXT_INSTRUCTIONS 			= 1; 
    public const int _TEXT_PAUSE					= 2;	
    public const int _TEXT_CONTROLS_TOUCH 			= 3;	
    public const int _TEXT_REALLY_QUIT 				= 4;  
    public const int _TEXT_LEVEL 					= 5; 
    public const int _TEXT_LEVELS 					= 6;
    public const int _TEXT_SHOP 					= 7;
    public const int _TEXT_GAME_OVER 				= 8; 
    public const int _TEXT_NEW_RECORD 				= 9; 
    public const int _TEXT_WIN 						= 10; 
    public const int _TEXT_LOSE 					= 11;
    public const int _TEXT_BEST_SCORE				= 12;
    public const int _TEXT_RULES					= 13;
    public const int _TEXT_UNLOCKED_ALL				= 14;
    public const int _TEXT_ACHIEVEMENT_ALL			= 15;
    public const int _TEXT_LEVEL_LOCKED				= 16;
    public const int _TEXT_NO_STARS					= 17; 
    public const int _TEXT_TOTAL                    = 18;    	

    private bool _bInited;
    /// <summary>
    /// Set to -1 until initDeviceLanguage picks a language in loadConfig.
    /// </summary>
    private int _iDeviceLanguage = -1;

    /// <summary>
    /// Indexed as [language, text id]. Each cell may carry a "~size" suffix after the text.
    /// </summary>
    private string[,] _sAllTexts;

    private TextConfigData _configTexts;


	// Use this for initialization
	void Start () {
		
	}

    public void init()
    {
    }

    /// <summary>
    /// Converts Application.systemLanguage to its name and switches on it. Any name not listed
    /// falls back to the English id.
    /// </summary>
    private void initDeviceLanguage()
    {
        switch ( Application.systemLanguage.ToString() )
        {
            case "Slovak":
                _iDeviceLanguage = TextConfig._LANG_EN;
                break;

            case "English":
                _iDeviceLanguage = TextConfig._LANG_EN;
                break;

            case "Dutch":
                _iDeviceLanguage = TextConfig._LANG_DE;
                break;

            case "French":
                _iDeviceLanguage = TextConfig._LANG_FR;
                break;

            case "German":
                _iDeviceLanguage = TextConfig._LANG_DE;
                break;

            case "Italian":
                _iDeviceLanguage = TextConfig._LANG_IT;
                break;

            case "Portuguese":
                _iDeviceLanguage = TextConfig._LANG_PT;
                break;

            case "Spanish":
                _iDeviceLanguage = TextConfig._LANG_ES;
                break;

            default:
                _iDeviceLanguage = TextConfig._LANG_EN;
                break;
        }
    }

    /// <summary>
    /// Copies the per-language arrays into the table. The table size comes from the TextConfigData
    /// counts, not from the constants, so each source array needs at least _iTotalSupportLanguages
    /// entries and _iTotalTexts must be larger than every id written here.
    /// </summary>
    private void initVar()
    {
        if(_configTexts == null)
        {
            Debug.Log("_configTexts: null");
        }
        // The table is allocated only here, so string lookups need loadConfig to have run first.
        _sAllTexts = new string[_configTexts._iTotalSupportLanguages, _configTexts._iTotalTexts];

        for ( int i = 0 ; i < _configTexts._iTotalSupportLanguages ; i++ )
        {
            _sAllTexts[i,_TEXT_RESTART]             		    = _configTexts._sRestart[i];
            _sAllTexts[i,_TEXT_INSTRUCTIONS]             	    = _configTexts._sInstructions[i];
            _sAllTexts[i,_TEXT_PAUSE]             		        = _configTexts._sPause[i];
            _sAllTexts[i,_TEXT_CONTROLS_TOUCH]             	    = _configTexts._sControlsTouch[i];
            _sAllTexts[i,_TEXT_REALLY_QUIT]                     = _configTexts._sReallyQuit[i];
            _sAllTexts[i,_TEXT_LEVEL]          	                = _configTexts._sLevel[i];
            _sAllTexts[i,_TEXT_LEVELS]                 		    = _configTexts._sLevels[i];
            _sAllTexts[i,_TEXT_SHOP]                		    = _configTexts._sShop[i];
            _sAllTexts[i,_TEXT_GAME_OVER]             		    = _configTexts._sGameOver[i];
            _sAllTexts[i,_TEXT_NEW_RECORD]         		        = _configTexts._sNewRecord[i];
            _sAllTexts[i,_TEXT_WIN]                     	    = _configTexts._sWin[i];
            _sAllTexts[i,_TEXT_LOSE]                    	    = _configTexts._sLose[i];
            _sAllTexts[i,_TEXT_BEST_SCORE]                    	= _configTexts._sBestScore[i];
            _sAllTexts[i,_TEXT_RULES]                    	    = _configTexts._sRules[i];
            _sAllTexts[i,_TEXT_UNLOCKED_ALL]                    = _configTexts._sUnlockAllCharacters[i];
            _sAllTexts[i,_TEXT_ACHIEVEMENT_ALL]                = _configTexts._sAllAchievements[i];
            _sAllTexts[i,_TEXT_LEVEL_LOCKED]                    = _configTexts._sLevelLocked[i];
            _sAllTexts[i,_TEXT_NO_STARS]                        = _configTexts._sNoStars[i];
        }
    }
    


    /// <summary>
    /// Stores the data, then picks the device language, then builds the table. Calling it again
    /// rebuilds the table from the new data.
    /// </summary>
    public void loadConfig(TextConfigData _dataTexts)
    {
        if ( !_bInited )
            init();

        _bInited = true;

     	  _configTexts = _dataTexts;

        initDeviceLanguage();        

        initVar();
    }

    /// <summary>
    /// Looks up the entry in the device language and cuts it at the first '~'. Example: "Pause~1.2"
    /// returns "Pause". An entry without '~' comes back whole.
    /// </summary>
    public string getString(int _iTxtIdx)
    {
       if ( !_bInited )
            init();

        string _sTemp = "NaN"; 

        if ( _iDeviceLanguage > _LANG_TOTAL )
        {
            return _sTemp;
        }

        if( _iTxtIdx > _TEXT_TOTAL )
        {
            return _sTemp;   
        }

        if(	_sAllTexts[_iDeviceLanguage,_iTxtIdx].Equals(string.Empty) )
        {
            return _sTemp;
        }

        _sTemp = _sAllTexts[_iDeviceLanguage,_iTxtIdx];
        string[] _sTmpArray = _sTemp.Split('~');

        return _sTmpArray[0];
    }

    /// <summary>
    /// Same lookup, but in the given language instead of the device language.
    /// </summary>
    public string getString(int _iTxtIdx, int _iLanguage)
    {
        if ( !_bInited )
              init();

        string _sTemp = "NaN"; 

        if ( _iLanguage > _LANG_TOTAL )
        {
            return _sTemp;
        }

        if( _iTxtIdx > _TEXT_TOTAL )
        {
            return _sTemp;   
        }

        if( _sAllTexts[_iLanguage,_iTxtIdx].Equals(string.Empty) )
        {
            return _sTemp;
        }

        _sTemp = _sAllTexts[_iLanguage,_iTxtIdx];
        string[] _sTmpArray = _sTemp.Split('~');

        return _sTmpArray[0];
    }   

    /// <summary>
    /// Returns the entry with its "~size" suffix, which getTextHeight needs.
    /// </summary>
    public string getFullString(int _iTxtIdx)
    {
        if ( !_bInited )
            init();

        string _sTemp = "NaN";

        if ( _iDeviceLanguage > _LANG_TOTAL )
        {
            return _sTemp;
        }

        if ( _iTxtIdx > _TEXT_TOTAL )
        {
            return _sTemp;   
        }

        if ( _sAllTexts[_iDeviceLanguage,_iTxtIdx].Equals(string.Empty) )
        {
            return _sTemp;
        }

        return _sAllTexts[_iDeviceLanguage,_iTxtIdx];
    }

    /// <summary>
    /// Parses the part after the first '~' as the size. Example: "Pause~1.2" gives 1.2. An entry
    /// without '~', including the "NaN" fallback, gives 0. A failed float.TryParse also leaves 0.
    /// </summary>
    public float getTextHeight(int _iTxtIdx)
    {
        if ( !_bInited )
            init();

        float _fTmp   = 0f;
        string _sTmp  = getFullString(_iTxtIdx);

        if ( !_iTxtIdx.Equals("NaN") )
        {
            string[] _sTmpArray = _sTmp.Split('~');
            if ( _sTmpArray.Length > 1 )
                float.TryParse(_sTmpArray[1], out _fTmp);
        }

        return _fTmp;
    }
}
