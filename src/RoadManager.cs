/*
 * Picks the sequence of road piece names for each new stretch and tags each piece with coin and
 * skill flags. generateNextRoad adds one turn1 piece and then a pattern from getRoad chosen by the
 * player's whole-number play time. Each piece goes through Settings, which raises step; ObjectUtil
 * reads step to lower its chances of empty coin groups and missing traps. showCoin flips once per
 * turn1 piece, so coin flags alternate from one stretch to the next.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoadManager : MonoBehaviour
{
    public static RoadManager self;

    public GameObject[] turn1;
    public GameObject[] normalTurn1;
    public GameObject[] normal1;

    private int turn1Index;
    private int normalTurn1Index;
    private int normal1Index;

    /// <summary>
    /// Counts generated pieces since reset and acts as a difficulty level for ObjectUtil.
    /// </summary>
    public float step;

    int skillCount;
    bool showCoin;
	void Awake ()
    {
        self = this;
        reset();
	}

    /// <summary>
    /// Resets counters and the coin flag only; the last chosen index of each array is kept.
    /// </summary>
    public void reset()
    {
        skillCount = 0;
        showCoin = false;
        step = 0f;
    }

    public void generateNextRoad(List<NewRoadInfo> _infos)
    {
        _infos.Add(getTurn1());
        getRoad(_infos);
    }

    public void getRoad(List<NewRoadInfo> _infos)
    {
        int playTime = (int)Player.self.playTime;
        // Play time 0 gives five pieces after the turn, times 1 and 2 give three in different
        // orders, and any later time gives a turn-first pattern.
        if (playTime == 0)
        {
            _infos.Add(getNormal1());
            _infos.Add(getNormal1());
            _infos.Add(getNormalTurn1());
            _infos.Add(getNormal1());
            _infos.Add(getNormal1());
        }
        else if (playTime == 1)
        {
            _infos.Add(getNormal1());
            _infos.Add(getNormalTurn1());
            _infos.Add(getNormal1());
        }
        else if (playTime == 2)
        {
            _infos.Add(getNormal1());
            _infos.Add(getNormal1());
            _infos.Add(getNormalTurn1());
        }
        else
        {
            _infos.Add(getNormalTurn1());
            _infos.Add(getNormal1());
            _infos.Add(getNormal1());
        }
    }

    NewRoadInfo getTurn1()
    {
        int tmpIndex = turn1Index;
        // Re-rolls until the index differs from the previous pick, so the same piece never repeats
        // back to back; with a single entry index 0 is used.
        while (turn1.Length > 1 && tmpIndex == turn1Index)
        {
            tmpIndex = Random.Range(0, turn1.Length);
        }
        turn1Index = tmpIndex;
        NewRoadInfo nri = new NewRoadInfo();
        nri.Tag = turn1[tmpIndex].name;
        Settings(nri);
        // Flipped after Settings, so the turn piece carries the old flag and the rest of its
        // stretch the new one: the first stretch is false for the turn and true for the others,
        // the second the reverse.
        showCoin = !showCoin;
        return nri;
    }

    NewRoadInfo getNormalTurn1()
    {
        int tmpIndex = normalTurn1Index;
        while (normalTurn1.Length > 1 && tmpIndex == normalTurn1Index)
        {
            tmpIndex = Random.Range(0, normalTurn1.Length);
        }
        normalTurn1Index = tmpIndex;
        NewRoadInfo nri = new NewRoadInfo();
        nri.Tag = normalTurn1[tmpIndex].name;
        Settings(nri);
        return nri;
    }
    NewRoadInfo getNormal1()
    {

        int tmpIndex = normal1Index;
        while (normal1.Length > 1 && tmpIndex == normal1Index)
        {
            tmpIndex = Random.Range(0, normal1.Length);
        }
        normal1Index = tmpIndex;
        NewRoadInfo nri = new NewRoadInfo();
        nri.Tag = normal1[tmpIndex].name;
        Settings(nri);
        return nri;
    }

    void Settings(NewRoadInfo nri)
    {
        step++;
        skillCount++;
        nri.ShowCoin = showCoin;
        // Every 20th piece gets the skill flag: at play time 0 each stretch has six pieces, so the
        // 20th is the second piece of the fourth stretch.
        if (skillCount >= 20)
        {
            nri.ShowSkill = true;
            skillCount = 0;
        }
    }
}
