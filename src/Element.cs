/*
 * A piece of an Obstacle that classifies itself by sprite color, can cycle between the parent's
 * preset positions, and reports hits to its parent. Init must run before anything else, since
 * every other path reads the stored parent; setOrder turns movement on, after which each Update
 * moves the piece one leg at a time between two positions.
 */
using UnityEngine;

[System.Serializable]
public class ElementComponents
{
    [Header("Element Components")]
    public GameObject _goSprite;
}

public class Element : MonoBehaviour
{
    public ElementComponents _components;

    private bool _bDotsMovement;

    private int _iColor;
    private int _iPosition;

    private Obstacle _myParent;

    private tk2dSprite _tk2dSpr;

    private eColor _eType;

    private float _fStartTime;
    private float _fJourneyLength;

    private Vector3 _v3StartPos;
    private Vector3 _v3EndPos;
    private float _fSpeed = 5;

    public void Init(Obstacle _parent)
	{
        _myParent = _parent;
        initComponent();
    }

    

    public void setOrder(int _iMyPositions)
    {
        _iPosition = _iMyPositions;
        
        _bDotsMovement = true;
        SetMovement();
    }



    void initComponent()
    {
        
        _tk2dSpr = GetComponent<tk2dSprite>();

        if (GetComponent<BoxCollider>() != null)
            GetComponent<BoxCollider>().size = new Vector3(GetComponent<BoxCollider>().size.x, GetComponent<BoxCollider>().size.y, 10);

        Color _color = _tk2dSpr.color;

        // The sprite color is compared with game colors 0 to 3 in that order; a color matching
        // none leaves _eType at its default enum value.
        if (_color == _myParent.GetGame().GetColor(0))
            _eType = eColor._eRed;
        else if (_color == _myParent.GetGame().GetColor(1))
            _eType = eColor._eYellow;
        else if (_color == _myParent.GetGame().GetColor(2))
            _eType = eColor._eBlue;
        else if (_color == _myParent.GetGame().GetColor(3))
            _eType = eColor._eGreen;

    }

    void updatePosition()
    {

    }


    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.name.Equals("2.Bottom"))
        {
            _myParent.HideMe();
        }

    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.name.Equals("2.Bottom"))
        {
            _myParent.HideMe();
        }

        if (!other.gameObject.name.Equals("MainCharacter"))
            return;

        // Touching the main character is harmless only when this piece's color type equals the
        // parent's dot type; any other type ends the game.
        if (_eType == _myParent.GetDotType())
        {
        }
        else
        {
            _myParent.GameOver();
        }
    }



    // Update is called once per frame
    void Update()
    {
        UpdateDotMovements();
    }

    public void SetMovement()
    {
        _v3StartPos = _myParent.GetPositions()[_iPosition];

        // The index wraps on the parent's element count, not on the position count, so the
        // positions array must hold at least that many entries; with 4 elements, index 3 moves to
        // 0.
        if (_iPosition+1 >= _myParent.GetElements().Length)
        {
            _iPosition = 0;
        }
        else
        {
            _iPosition++;
        }

        _v3EndPos = _myParent.GetPositions()[_iPosition]; 

        _fJourneyLength = Vector3.Distance(_v3StartPos, _v3EndPos);

        _fStartTime = Time.time;
    }

    private void UpdateDotMovements()
    {
        if (!_bDotsMovement)
            return;

        // At speed 5, a leg of length 2.5 takes 0.5 seconds; Lerp clamps, so the piece rests on
        // the end point until the fraction passes 1 and the next leg starts from there.
        float distCovered = (Time.time - _fStartTime) * _fSpeed;

        float fracJourney = distCovered / _fJourneyLength;
        transform.position = Vector3.Lerp(_v3StartPos, _v3EndPos, fracJourney);
        if (fracJourney > 1f)
            SetMovement();
    }
}
