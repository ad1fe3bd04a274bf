/*
 * Builds and runs one level: Init wires the player controller, the chosen camera, particle systems
 * and audio, then StartGame or RestartGame tears down the previous round's objects and rebuilds
 * the level from the LevelConfig. Obstacles are stacked upward, each placed from the previous
 * obstacle's height and offset, with a color switcher above every obstacle but the last and a
 * finish line after them. Obstacles and pieces call back through GameOver, score, particle, sound
 * and color methods, most of which forward to the dot controller or the SceneGame. Init must come
 * first, and StartGame before RestartGame, which reuses the stored config.
 */
using UnityEngine;

public class Game : MonoBehaviour
{
    public GameComponents _components;

    /// <summary>
    /// Set by the first GameOver of a round and cleared by StartGame and RestartGame, so later
    /// GameOver calls in the same round do nothing.
    /// </summary>
    bool _bGameOver;

    private SceneGame _sceneGame;

    private DotController _dotController;
    private CameraController _camController;
    private LevelConfig _configLevel;
    private GameObject _goFinish;

   
    /// <summary>
    /// Parallel to _goObstacles; each slot holds the Obstacle script of the object at the same
    /// index, and the next obstacle's position is read from it.
    /// </summary>
    private Obstacle[] _scrObstacles;
	private GameObject[] _goObstacles;
    /// <summary>
    /// Indexed like the obstacles; the last slot stays empty because no switcher follows the last
    /// obstacle.
    /// </summary>
    private GameObject[] _goColorSwitcher;
    private GameObject[] _goStars;

    private ParticleSystem _psGetStar;
    private ParticleSystem _psGetColor;

    private AudioSource _audioSource;

    
    void Update()
    {
       
    }


    public void Init(SceneGame _scnGame)
    {
        _sceneGame = _scnGame;
        initComponents();
        initScripts();
    }

    private void initComponents()
    {
        _dotController = _components._goPlayer.GetComponent<DotController>();
        // Only one camera's controller is kept, chosen by the scene, and later resets go to that
        // one.
        if (!_sceneGame.UseSecondCamera())
            _camController = _components._goCamera.GetComponent<CameraController>();
        else
            _camController = _components._goCameraSecond.GetComponent<CameraController>();
        _psGetStar = _components._goPsGetStar.GetComponent<ParticleSystem>();
        _psGetColor = _components._goPsGetColor.GetComponent<ParticleSystem>();
        _audioSource = GetComponent<AudioSource>();
        _dotController.InitGame(this);
        _dotController.ChangeColor();
    }

    private void initScripts()
    {
    }

    public void StartGame(LevelConfig _LevelConfig)
    {
        // Old objects are destroyed before resetVars runs, because resetVars replaces these arrays
        // and the old references would be lost.
        if (_goColorSwitcher != null) { 
            for (int i = 0; i < _goColorSwitcher.Length; i++)
            {
                if (_goColorSwitcher[i] != null)
                    Destroy(_goColorSwitcher[i]);
            }
        }
        if (_goFinish != null)
            Destroy(_goFinish);

        if (_goObstacles != null) { 
                for (int i = 0; i < _goObstacles.Length; i++)
                {
                    if (_goObstacles[i] != null)
                        Destroy(_goObstacles[i]);
                }
        }

        _bGameOver = false;
        // The config is stored before the rebuild since resetVars and createLevel size and fill
        // everything from its element list.
        _configLevel = _LevelConfig;
        _camController.ResetCamera();
        _dotController.ResetCharacter();

        resetVars();
        createLevel();
    }


   

    public void SetCharacterID(int _iCharacterID)
    {
        _dotController.SetCharacterSprite(_iCharacterID);
    }

    /// <summary>
    /// Rebuilds the same level from the stored config, so StartGame must have run once before this.
    /// </summary>
    public void RestartGame()
    {
        _bGameOver = false;
        _camController.ResetCamera();
		_dotController.ResetCharacter();

        if (_goColorSwitcher != null)
        {
            for (int i = 0; i < _goColorSwitcher.Length; i++)
            {
                if (_goColorSwitcher[i] != null)
                    Destroy(_goColorSwitcher[i]);
            }
        }
        if (_goFinish != null)
            Destroy(_goFinish);

        if (_goObstacles != null)
        {
            for (int i = 0; i < _goObstacles.Length; i++)
            {
                // The script references are cleared along with the destroyed objects, because
                // getObstaclePosition reads _scrObstacles[i - 1] while the level is rebuilt.
                if (_scrObstacles[i] != null)
                    _scrObstacles[i] = null;
                if (_goObstacles[i] != null)
                    Destroy(_goObstacles[i]);
            }
        }

        resetVars();
        createLevel();
    }

    public void Free()
    {
	}

    private void resetVars()
    {
        // All four arrays get one slot per level element; the finish line is kept in its own field
        // rather than in a slot.
        _goObstacles = new GameObject[_configLevel._eElements.Length];
        _scrObstacles = new Obstacle[_configLevel._eElements.Length];
        _goColorSwitcher = new GameObject[_configLevel._eElements.Length];
        _goStars = new GameObject[_configLevel._eElements.Length];
    }

    private void createLevel()
    {
        createObstacles();
        createPlayer();
    }


    private void createObstacles()
    {

        // Each element kind picks its prefab; an entry matching no branch leaves its slot empty,
        // and the next position lookup reads that slot, so every entry must match one branch.
        for (int i = 0; i < _configLevel._eElements.Length; i++)
        {
            if (_configLevel._eElements[i] == eElementEditor._eCircle)
                createObstacle(_components._goCircle, i);
            else if (_configLevel._eElements[i] == eElementEditor._eCircleBig)
                createObstacle(_components._goCircleBig, i);
            else if (_configLevel._eElements[i] == eElementEditor._eCircleDotDouble)
                createObstacle(_components._goCircleDotDouble, i);
            else if (_configLevel._eElements[i] == eElementEditor._eCircleDots)
                createObstacle(_components._goCircleDots, i);
            else if (_configLevel._eElements[i] == eElementEditor._eCircleDouble)
                createObstacle(_components._goCircleDouble, i);
            else if (_configLevel._eElements[i] == eElementEditor._eCircleDoubleBigSmallH)
                createObstacle(_components._goCircleDoubleBigSmallH, i);
            else if (_configLevel._eElements[i] == eElementEditor._eCircleDoubleH)
                createObstacle(_components._goCircleDoubleH, i);
            else if (_configLevel._eElements[i] == eElementEditor._eCircleDoubleSmallBigH)
                createObstacle(_components._goCircleDoubleSmallBigH, i);
            else if (_configLevel._eElements[i] == eElementEditor._eCircleDoubleV)
                createObstacle(_components._goCircleDoubleV, i);
            else if (_configLevel._eElements[i] == eElementEditor._eCircleSmall)
                createObstacle(_components._goCircleSmall, i);
            else if (_configLevel._eElements[i] == eElementEditor._eCircleTripple)
                createObstacle(_components._goCircleTripple, i);
            else if (_configLevel._eElements[i] == eElementEditor._eCrossDouble)
                createObstacle(_components._goCrossDouble, i);
            else if (_configLevel._eElements[i] == eElementEditor._eCrossLeft)
                createObstacle(_components._goCrossLeft, i);
            else if (_configLevel._eElements[i] == eElementEditor._eCrossRight)
                createObstacle(_components._goCrossRight, i);
            else if (_configLevel._eElements[i] == eElementEditor._eLine)
                createObstacle(_components._goLine, i);
            else if (_configLevel._eElements[i] == eElementEditor._eSquare)
                createObstacle(_components._goSquare, i);
            else if (_configLevel._eElements[i] == eElementEditor._eSquareBig)
                createObstacle(_components._goSquareBig, i);
            else if (_configLevel._eElements[i] == eElementEditor._eSquareDotBig)
                createObstacle(_components._goSquareDotBig, i);
            else if (_configLevel._eElements[i] == eElementEditor._eSquareDotCircle)
                createObstacle(_components._goSquareDotCircle, i);
            else if (_configLevel._eElements[i] == eElementEditor._eSquareDots)
                createObstacle(_components._goSquareDots, i);
            else if (_configLevel._eElements[i] == eElementEditor._eSquareDotSmall)
                createObstacle(_components._goSquareDotSmall, i);
            else if (_configLevel._eElements[i] == eElementEditor._eSquareSmall)
                createObstacle(_components._goSquareSmall, i);
            else if (_configLevel._eElements[i] == eElementEditor._eCircleDotScale)
                createObstacle(_components._goCircleDotScale, i);
            else if (_configLevel._eElements[i] == eElementEditor._eCircleDotTripple)
                createObstacle(_components._goCircleDotTripple, i);
        }
        // The finish line takes index Length, one past the last obstacle, so it is placed above
        // the last obstacle by the same rule.
        createFinishLine(_configLevel._eElements.Length);
    }

    private void createObstacle(GameObject _goTmpObstacle, int _iPosition)
    {
        // The position is computed before the script for this index is stored, so the lookup only
        // reads the previous index.
        _goObstacles[_iPosition] = (GameObject)Instantiate(_goTmpObstacle, getObstaclePosition(_iPosition) , transform.rotation);
        _goObstacles[_iPosition].transform.parent = _components._goGameContainer.transform;
        // Names join the prefab name, "/obstacle/" and the index, so a prefab named Line at index
        // 2 becomes Line/obstacle/2.
        _goObstacles[_iPosition].name = _goTmpObstacle.name + "/obstacle/" + _iPosition;

        _scrObstacles[_iPosition] = _goObstacles[_iPosition].GetComponent<Obstacle>();
        _scrObstacles[_iPosition].Init(this);
        // The last obstacle gets no color switcher; the finish line comes next instead.
        if (_iPosition == _scrObstacles.Length - 1)
            return;
        createColorSwitcher(_iPosition);
    }

    private void createFinishLine(int _iPosition)
    {

        _goFinish = (GameObject)Instantiate(_components._goFinishLine, getObstaclePosition(_iPosition) , transform.rotation);
        _goFinish.transform.parent = _components._goGameContainer.transform;
        _goFinish.name = "Finish";
    }

    /// <summary>
    /// Places an obstacle 7.75 above the previous obstacle's y plus its _fOffset, or at 7.75 for
    /// index 0, always at x 0 and z -1; for example, a previous obstacle at y 7.75 with offset 3
    /// puts the next one at 18.5.
    /// </summary>
    private Vector3 getObstaclePosition(int _iPosition)
    { 
        float offsetDots = -2.5f;
        float tmpPos;
        float tmpOffsetPos = -0.25f;
        if (_iPosition == 0)
        {
            tmpPos = 0;

        }
        else {
            tmpPos = _scrObstacles[_iPosition - 1].gameObject.transform.position.y;
            tmpPos += _scrObstacles[_iPosition - 1]._fOffset;
            // The length checks keep the finish-line index, which equals the element count, from
            // reading past the element list; the two dotted kinds get extra room on top.
            if(_iPosition < _configLevel._eElements.Length)
                if(_configLevel._eElements[_iPosition] == eElementEditor._eCircleDotTripple)
                    tmpPos += 3.55f;
            if (_iPosition < _configLevel._eElements.Length)
                if (_configLevel._eElements[_iPosition] == eElementEditor._eCircleDotDouble)
                    tmpPos += 2.55f;
        }
            
        return new Vector3(0, offsetDots + (10.5f) + tmpPos + tmpOffsetPos, -1);
    }

    private Vector3 getSwitcherPosition(int _iPosition)
    {
        // The switcher sits 4.75 above its obstacle by default, or a per-kind height for larger
        // shapes; a square-dots obstacle at y 7.75 gets its switcher at 13.5.
        float ypos = 4.75f;
        if (_configLevel._eElements[_iPosition] == eElementEditor._eSquareDots)
            ypos = 5.75f;
        if (_configLevel._eElements[_iPosition] == eElementEditor._eSquareDotBig)
            ypos = 6.75f;
        if (_configLevel._eElements[_iPosition] == eElementEditor._eSquareBig)
            ypos = 5.45f;
        if (_configLevel._eElements[_iPosition] == eElementEditor._eCircleTripple)
            ypos = 6.75f;
        if (_configLevel._eElements[_iPosition] == eElementEditor._eCrossLeft)
            ypos = 5.65f;
        if (_configLevel._eElements[_iPosition] == eElementEditor._eCrossRight)
            ypos = 5.65f;
        if (_configLevel._eElements[_iPosition] == eElementEditor._eCircleDotTripple)
            ypos = 6.65f;
        if (_configLevel._eElements[_iPosition] == eElementEditor._eCircleDotDouble)
            ypos = 5.65f;
        if (_configLevel._eElements[_iPosition] == eElementEditor._eCircleDoubleV)
            ypos = 8.55f;
        // The obstacle position is recomputed here from the previous obstacle, which already
        // exists because each switcher is made right after its obstacle.
        return new Vector3(0, getObstaclePosition(_iPosition).y + ypos, -1);
    }

    private float getObstacleOffset(eElementEditor _eNextElement)
    {
        return 0;
        
    }


    private Vector3 getPlayerStartPosition()
    {
            return Vector3.zero;
    }

   
    private void createColorSwitcher(int _iPosition)
    {
        _goColorSwitcher[_iPosition] = (GameObject)Instantiate(_components._goColorSwitcher, getSwitcherPosition(_iPosition) , transform.rotation);
        _goColorSwitcher[_iPosition].transform.parent = _components._goGameContainer.transform;
        _goColorSwitcher[_iPosition].name =  "swicher/" + _iPosition;
    }

    private void createPlayer()
    {
    }

    public bool IsGameOver()
    {
        return _bGameOver;
    }

    public void GameOver(bool _bWin)
    {
        // Stops the character, plays its explosion and notifies the scene once per round, whatever
        // the win flag.
        if (_bGameOver)
            return;
        
        _bGameOver = true;
        _dotController.StopCharacter();
        _dotController.PlayExplosion();
        _sceneGame.GameOver(_bWin);
    }


    public eColor GetDotType()
    {
        return _dotController.GetDotType();
    }

    public void UpdateScore()
    {
        _sceneGame.UpdateScore();
    }

    public void UpdateBigScore()
    {
        _sceneGame.UpdateBigScore();
    }

    public void PlayStarParticles(Vector3 _v3NewPos)
    {
        playAudioClip(_components._auxCollectStar);
        // Stopping first lets the burst restart at the new point even if the previous one is still
        // playing.
        _psGetStar.Stop();
        _psGetStar.transform.position = _v3NewPos;
        _psGetStar.Play();
    }

    public void PlayColorParticles(Vector3 _v3NewPos)
    {
        _psGetColor.Stop();
        _psGetColor.transform.position = _v3NewPos;
        _psGetColor.Play();
    }

    public void ShakeCamera()
    {
        _dotController.ShakeCamera();
    }

    public Color GetColor(int _iColor)
    {
        // Element uses colors 0 to 3 to map sprite colors to red, yellow, blue and green.
        return _components._colors[_iColor];
    }

    private void playAudioClip(AudioClip _clip)
    {
        // Sound effects follow the scene's music setting; each clip replaces the source's current
        // clip, so a new sound cuts off the last one.
        if (!IsMusicEnabled())
            return;
        _audioSource.clip = _clip;
        _audioSource.Play();
    }

    public void PlaySwitchColor()
    {
        playAudioClip(_components._auxCollectSwitcher);
    }

    public bool IsMusicEnabled()
    {
        return _sceneGame.IsEnableMusic();
    }

    public bool UseSecondCamera()
    {
        return _sceneGame.UseSecondCamera();
    }

    public void Pause()
    {
        _dotController.Pause();
    }
}
