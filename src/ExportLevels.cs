/*
 * When _bExport is switched on, the next Update loads levels 1 through 200 through ConfigManager,
 * appends each level's element values to one string as a JSON array, and writes the result to the
 * log. startExport turns the flag off before it starts, so each switch produces a single export.
 * initVars finds the ConfigManager by the name of its scene object and initializes it if that has
 * not happened yet.
 */
using System;
using SimpleJSON;
using UnityEngine;

public class ExportLevels : MonoBehaviour
{
	#region member_variables
	
	public bool _bExport = false;
	private int _iActualLevel = 0;
	private int _iTotalLevels = 200;
	private JSONClass _jNewLevel = null;
	private ConfigManager _confManager = null;
	private String _sExport = "[";
	
	#endregion

	#region private_methods
	
	private void Start()
	{
		initVars();
	}
	
	private void initVars()
	{
		_bExport = false;
		
		_iActualLevel = 0;
		
		_iTotalLevels = 200;
		
		_confManager = GameObject.Find("3.ConfigManager").transform.GetComponent<ConfigManager>();
		
		_sExport = "[";
		
		if (!_confManager._bIsInited)
		{
			_confManager.Init();
		}	
	}
	
	private void Update()
	{
		updateExport();
	}
	
	private void updateExport()
	{
		if (!_bExport)
		{
			return;
		}
		
		startExport();
	}
	
	private void startExport()
	{
		// Turning the flag off here keeps Update from running the export again on the next frame.
		_bExport = !_bExport;
		_sExport = "[";
		
		for (int iLvl = 1; iLvl <= _iTotalLevels; iLvl++)
		{
			Debug.Log("path: " + getLevelPath(iLvl));
			createJSON(_confManager.loadLevelWithPath(getLevelPath(iLvl), false), iLvl);
		}
		
		_sExport += "]";
		Debug.Log(_sExport);
	}
	
	private String getLevelPath(int _iLevel)
	{
		// Levels come in packs of 20: level 45 gives pack (44 / 20) + 1 = 3 and the path
		// "03/levels45", and level 200 gives "10/levels200".
		int iPackNumber = ((_iLevel - 1) / 20) + 1;
		
		if (iPackNumber < 10)
		{
			// Pack numbers below 10 get a leading zero so that each pack folder name has two
			// digits.
			return "0" + iPackNumber + "/levels" + _iLevel;
		}
		else
		{
			return iPackNumber + "/levels" + _iLevel;
		}
	}
	
	private void createJSON(LevelConfig _configLevel, int _iLvlId)
	{
		String sJSON = "[ ";
		
		for (int iElement = 0; iElement < _configLevel._eElements.Length; iElement++)
		{
			// Every level except the last ends with a comma and newline so the arrays join into
			// valid JSON; the last level closes the list.
			if (iElement == _configLevel._eElements.Length - 1)
			{
				if (_iLvlId != _iTotalLevels)
				{
					sJSON += (int) _configLevel._eElements[iElement] + "],\n";
				}
				else
				{
					sJSON += (int) _configLevel._eElements[iElement] + "]";
				}
			}
			else
			{
				sJSON += (int) _configLevel._eElements[iElement] + ", ";
			}
		}
		
		_sExport += sJSON;
	}
	
	#endregion
}
