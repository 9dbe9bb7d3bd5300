/*
 * Describes one road piece by its start and end anchors and passes coin and trap display to the
 * ObjectUtil on the same object. StreetUtil chains pieces by putting each start on the previous
 * end.
 */
using UnityEngine;

public class RoadUtil : MonoBehaviour {

    public delegate void RecycleObjects();

    public RecycleObjects m_recycleObjectDelegate;

    [SerializeField]
    public Transform m_start;
    [SerializeField]
    public Transform m_end;

    private ObjectUtil objUtil;

    void Awake()
    {
        objUtil = GetComponent<ObjectUtil>();
    }

    // Use this for initialization

    void Start()
    {
        m_recycleObjectDelegate += recycle;
    }

    public Vector3 translateToParentPosition(Vector3 v)
    {
        // Gives the root position that puts m_start at v; with the root at the origin and m_start
        // at (0,0,-5), v=(10,0,0) gives (10,0,5). The result depends on the current rotation, so
        // it must be set first.
        return v - m_start.position + transform.position;
    }

    public Vector3 getNextPosition()
    {
        return m_end.position;
    }

    public Quaternion getNextRotation()
    {
        return m_end.rotation;
    }

    public void ShowCoin(bool flag)
    {
        objUtil.ShowCoins();
    }

    public void ShowSkill(bool flag)
    {
    }

    public void ShowTreasure(bool flag)
    {
    }

    public void ShowTrap()
    {
        objUtil.ShowTrap();
    }

    void recycle()
    {

    }
}
