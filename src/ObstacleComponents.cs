/*
 * Inspector-set data for an obstacle: prefab and element arrays, speed and behavior enum arrays,
 * positions and a star prefab.
 */
using UnityEngine;

[System.Serializable]
public class ObstacleComponents
{

    [Header("Obstacle Components")]
    public GameObject[] _goObstacles;
    public GameObject[] _goObstaclesElements;
    
	public eBevSpeed[] _eBevSpeed;
    public eBehavior[] _eBrhavior;

    public Vector3[] _v3Positions;

    public GameObject _goStar;
}
