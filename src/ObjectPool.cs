/*
 * Keeps inactive instances of the prefabs in lists keyed by object name, parked at
 * (1000,1000,1000) under this object. Awake starts a coroutine that makes one instance of each
 * prefab. getObject takes a pooled instance or makes a new one from the matching prefab. addObject
 * returns instances to the pool. The name must equal the prefab name, or the object is filed under
 * a key that getObject will not find.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObjectPool : MonoBehaviour
{
    public static ObjectPool self;
    public GameObject[] prefabs;
    private Dictionary<string, List<GameObject>> dics;
    private Vector3 initLocation;
    /// <summary>
    /// Shared out-target for both addObject and getObject lookups, so it only holds a list between
    /// calls.
    /// </summary>
    private List<GameObject> tmpList;
    private Transform trans;

    void Awake()
    {
        self = this;
        dics = new Dictionary<string, List<GameObject>>();
        initLocation = Vector3.one * 1000f;
        trans = transform;
        StartCoroutine(initObjects());
    }

    IEnumerator initObjects()
    {
        int len = prefabs.Length;
        for (int i = 0; i < len; ++i)
        {
            // Unity appends "(Clone)" to instantiated names, so the next line restores the prefab
            // name that serves as the pool key.
            GameObject obj = (GameObject)Instantiate(prefabs[i], initLocation, Quaternion.identity);
            obj.name = prefabs[i].name;
            obj.SetActive(true);
            // Each warm-up instance stays active for one frame before addObject deactivates it;
            // prefabs are processed one per frame.
            yield return 1;
            addObject(obj);
        }
    }

    public void addObject(GameObject _obj)
    {
        _obj.SetActive(false);
        _obj.transform.position = initLocation;
        _obj.transform.parent = trans;
        string tag = _obj.name;
        // A name seen for the first time gets a new list; later objects with the same name join
        // it.
        if (dics.TryGetValue(tag, out tmpList))
        {
            tmpList.Add(_obj);
        }
        else
        {
            tmpList = new List<GameObject>();
            tmpList.Add(_obj);
            dics.Add(tag, tmpList);
        }
    }

    public GameObject getObject(string _tag)
    {
        GameObject _go;
        if (dics.TryGetValue(_tag, out tmpList))
        {
            if (tmpList.Count > 0)
            {
                // Takes from the front, so instances come back out in the order they were
                // returned.
                _go = tmpList[0];
                tmpList.RemoveAt(0);
                // Detaches from the pool parent but leaves the object inactive; the caller must
                // activate it.
                _go.transform.parent = null;
                return _go;
            }
        }
        //create new
        int len = prefabs.Length;
        for (int i = 0; i < len; ++i)
        {
            if (prefabs[i].name.Equals(_tag))
            {
                // With an empty or missing list, a fresh instance is made; it is not registered
                // until addObject is called for it, and null is returned when no prefab has this
                // name.
                _go = (GameObject)Instantiate(prefabs[i], initLocation, Quaternion.identity);
                _go.name = prefabs[i].name;
                _go.SetActive(false);
                return _go;
            }
        }
        return null;
    }
}
