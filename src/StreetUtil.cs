/*
 * Builds a street out of pooled road pieces, first from side1 and, if side2 is set, a second copy
 * from side2 using the same piece list. createNextRoad is a coroutine that places one piece per
 * frame, each starting where the previous one ended. TriggerRoad selects which side is current,
 * and that side's last piece supplies the end position and rotation. recycleRoads returns every
 * piece to the pool and clears the selection.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class StreetUtil : MonoBehaviour {

    public RoadUtil myRoadUtil;
    public Transform side1;
    public Transform side2;
    private RoadUtil curRoadUtil;
    private List<GameObject> roads1;
    private List<GameObject> roads2;
    private List<GameObject> curRoads;
    public bool isStreet;

	// Use this for initialization
	void Awake ()
	{
	    roads1 = new List<GameObject>();
        roads2 = new List<GameObject>();
        curRoads = null;
	}

    /// <summary>
    /// Needs TriggerRoad to have run and the chosen side to hold at least one piece.
    /// </summary>
    public Vector3 GetEndLocation()
    {
        int endIndex = curRoads.Count - 1;
        return curRoads[endIndex].GetComponent<RoadUtil>().getNextPosition();
    }

    public Quaternion GetEndRotation()
    {
        int endIndex = curRoads.Count - 1;
        return curRoads[endIndex].GetComponent<RoadUtil>().getNextRotation();
    }

    public IEnumerator createNextRoad(List<NewRoadInfo> _infos)
    {
        // Set before the first frame's wait, so the street counts as in use while pieces are still
        // being placed.
        isStreet = true;
        yield return 1;
        Vector3 _loc = side1.position;
        Quaternion _rot = side1.rotation;
        foreach (NewRoadInfo nri in _infos)
        {
            GameObject go = ObjectPool.self.getObject(nri.Tag);

            curRoadUtil = go.GetComponent<RoadUtil>();
            // Rotation is set before positioning because translateToParentPosition uses the
            // rotated start anchor.
            go.transform.rotation = _rot;
            go.transform.position = curRoadUtil.translateToParentPosition(_loc);
            // The end anchor read after moving the piece becomes the start point for the next
            // piece.
            _loc = curRoadUtil.getNextPosition();
            _rot = curRoadUtil.getNextRotation();
            // Pooled objects come back inactive, so activation happens here before the coin and
            // trap setup.
            go.SetActive(true);
            curRoadUtil.ShowCoin(nri.ShowCoin);
            curRoadUtil.ShowSkill(nri.ShowSkill);
            curRoadUtil.ShowTreasure(nri.ShowTreasure);
            curRoadUtil.ShowTrap();
            roads1.Add(go);
            yield return 1;
        }
        if (side2 != null)
        {
            _loc = side2.position;
            _rot = side2.rotation;
            foreach (NewRoadInfo nri in _infos)
            {
                GameObject go = ObjectPool.self.getObject(nri.Tag);

                curRoadUtil = go.GetComponent<RoadUtil>();
                go.transform.rotation = _rot;
                go.transform.position = curRoadUtil.translateToParentPosition(_loc);
                _loc = curRoadUtil.getNextPosition();
                _rot = curRoadUtil.getNextRotation();
                go.SetActive(true);
                curRoadUtil.ShowCoin(nri.ShowCoin);
                curRoadUtil.ShowSkill(nri.ShowSkill);
                curRoadUtil.ShowTreasure(nri.ShowTreasure);
                curRoadUtil.ShowTrap();

                roads2.Add(go);
                yield return 1;
            }
        }
    }

    public void TriggerRoad(int _index)
    {
        // Only 1 selects side1; any other value selects side2.
        if (_index == 1)
        {
            curRoads = roads1;
        }
        else
        {
            curRoads = roads2;
        }
    }


    public bool IsTriggered()
    {
        return curRoads != null;
    }

    /// <summary>
    /// Clears curRoads first, so IsTriggered is false afterwards, then hands both sides back to the
    /// pool and empties the lists.
    /// </summary>
    public void recycleRoads()
    {
        curRoads = null;
        isStreet = false;
        foreach (GameObject go in roads1)
        {
            ObjectPool.self.addObject(go);
        }
        roads1.Clear();
        foreach (GameObject go in roads2)
        {
            ObjectPool.self.addObject(go);
        }
        roads2.Clear();
    }

}
