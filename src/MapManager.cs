/*
 * Builds an endless road from pooled pieces, or hands off to GameManager to load a level scene.
 * StartInitRoads resets RoadManager, returns every live road to ObjectPool, shows the start road
 * and clears the old level before picking a mode. In endless mode, createRoad places the first
 * piece at startPoint, and each later TriggerEnd call spawns the next piece at the given street's
 * end position and rotation. RoadManager.generateNextRoad fills roadInfos with descriptions, which
 * createRoad uses and then clears.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MapManager : MonoBehaviour {
	
	public static MapManager self;
	public Transform startPoint;
	public GameObject startRoad;
	/// <summary>
	/// Pending road descriptions; createRoad places the first and hands the rest to the new street.
	/// </summary>
	List<NewRoadInfo> roadInfos;
	/// <summary>
	/// Live roads in spawn order, oldest first.
	/// </summary>
	List<GameObject> curRoads;
	StreetUtil curStreetUtil;
	
	void Awake () {
		self = this;
		curRoads = new List<GameObject>();
		roadInfos = new List<NewRoadInfo>();
	}

	public void StartInitRoads()
	{
		RoadManager.self.reset();
		roadInfos.Clear();
		RecycleRoads();

		startRoad.SetActive(true);

		// for delete old ground plane;
		GameManager.self.LevelClear();

		// Level scenes are used in level mode and for the tutorial until Tutorial is saved as
		// true; otherwise roads are generated.
		if(Data.self.IsLevelMode || Data.self.Tutorial == false)
		{
			GameManager.self.LevelPlay();
		} else{
			StartCoroutine(initRoads());
		}
	}
	
	public void RecycleRoads()
	{
		// Each road first recycles its own child roads through StreetUtil and then returns to the
		// pool; removing index 0 each time empties the list.
		while(curRoads.Count > 0)
		{
			_roadObj = curRoads[0];
			_roadSu = _roadObj.GetComponent<StreetUtil>();	// recycle road in this street
			_roadSu.recycleRoads();
			ObjectPool.self.addObject (_roadObj);
			curRoads.RemoveAt(0);
		}
	}
	
	IEnumerator initRoads()
	{
		Vector3 _loc = startPoint.position;
		Quaternion _rot = startPoint.rotation;
		
		yield return StartCoroutine(createRoad(_loc, _rot));
	}
	
	/// <summary>
	/// Scratch fields shared by RecycleRoads, createRoad and TriggerEnd; each method assigns them
	/// before reading, so they carry nothing between calls.
	/// </summary>
	GameObject _roadObj;
	StreetUtil _roadSu;
	RoadUtil _ru;
	Vector3 _newLocation;
	Quaternion _newRot;
	
	IEnumerator createRoad(Vector3 _loc, Quaternion _rot)
	{
		yield return 1;

		// From the third road on, the start road is hidden and the oldest road goes back to the
		// pool: with two live roads, one leaves and the new one makes two again.
		if(curRoads.Count>=2)
		{
			startRoad.SetActive(false);

			_roadObj = curRoads[0];
			_roadSu = _roadObj.GetComponent<StreetUtil>();
			_roadSu.recycleRoads();
			ObjectPool.self.addObject (_roadObj);
			curRoads.RemoveAt(0);
		}
		
		RoadManager.self.generateNextRoad(roadInfos);
		
		NewRoadInfo nri = roadInfos[0]; 
		roadInfos.RemoveAt(0);
		
		// Pooled objects are looked up by the description's tag.
		_roadObj = ObjectPool.self.getObject(nri.Tag);
		if(_roadObj == null)
		{
			Debug.Log("road "+nri.Tag+" not exist");
		}
		
		_roadSu = _roadObj.GetComponent<StreetUtil>();
		if(_roadSu==null){
			Debug.Log("no street util name = "+_roadObj.name);
		}
		
		_ru = _roadSu.myRoadUtil;

		// set road rot and loc
		_roadObj.transform.rotation = _rot;
		_roadObj.transform.position = _ru.translateToParentPosition(_loc);
		_roadObj.SetActive(true);
		
		// Coins, skills and treasure are toggled per road from the description, while ShowTrap is
		// called for every road.
		_ru.ShowCoin(nri.ShowCoin);
		_ru.ShowSkill(nri.ShowSkill);
		_ru.ShowTreasure(nri.ShowTreasure);
		_ru.ShowTrap();
		curRoads.Add(_roadObj);
		
		// The new street receives the remaining descriptions before the list is cleared for the
		// next call.
		yield return StartCoroutine(_roadSu.createNextRoad(roadInfos));
		roadInfos.Clear();
	}

	public void TriggerEnd(StreetUtil su, int idx)
	{
		// A street that reports IsTriggered, or a piece that is not a street, is ignored;
		// otherwise TriggerRoad(idx) runs before the next road is spawned.
		if(su.IsTriggered() || !su.isStreet)
		{
			return;
		}

		su.TriggerRoad(idx);
		
		_newLocation = su.GetEndLocation();
		_newRot = su.GetEndRotation();
		StartCoroutine(createRoad(_newLocation, _newRot));
	}
}

/// <summary>
/// Description of one road to spawn: its pool tag plus flags for which pickups to show.
/// </summary>
public class NewRoadInfo
{
	private string tag;
	private Vector3 location;
	private Quaternion rot;
	private bool showCoin;
	private bool showSkill;
	private bool showTreasure;
	private bool showChest;
	private string trapTag;
	
	public NewRoadInfo()
	{
		trapTag = null;
	}
	
	public Vector3 Location 
	{ 
		get { return location; }
		set { location = value; }
	}
	
	public Quaternion Rot 
	{ 
		get { return rot; }
		set { rot = value; }
	}
	
	public bool ShowCoin 
	{
		get { return showCoin; }
		set { showCoin = value; }
	}
	
	public bool ShowSkill 
	{
		get { return showSkill; }
		set { showSkill = value; }
	}
	
	public string Tag 
	{ 
		get { return tag; }
		set { tag = value; }
	}

	public bool ShowTreasure 
	{
		get { return showTreasure; }
		set { showTreasure = value; }
	}
	
	public bool ShowChest 
	{
		get { return showChest; }
		set { showChest = value; }
	}
	
	public string TrapTag 
	{
		get { return trapTag; }
		set { trapTag = value; }
	}
}
