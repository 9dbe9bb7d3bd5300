/*
 * Controls the optional pieces of one road piece: which coin group child shows, which trap variant
 * appears, and cleanup when the piece is disabled. The chances of showing nothing fall as
 * RoadManager.step grows. The trap variant follows the player's play time.
 */
using UnityEngine;

public class ObjectUtil : MonoBehaviour
{
    public GameObject coin;
    public GameObject other;
    public GameObject skill;
    public GameObject bridge;
    private GameObject skillObj;
    private GameObject treasureObj;

    public GameObject[] traps;

    public void ShowCoins()
    {
        // Random.Range with ints excludes the upper bound, so index is a valid child.
        int index = Random.Range(0, coin.transform.childCount);
        // Hides all coins with a (50 - step)% chance: at step 10 that is 40%, and from step 50 on
        // it never happens.
        if (Random.Range(0, 100) < 50f - RoadManager.self.step)
        {
            // -1 matches no child index, so the loop below turns every coin off.
            index = -1;
        }
        for (int i = 0; i < coin.transform.childCount; ++i)
        {
            coin.transform.GetChild(i).gameObject.SetActive(i == index);
        }
    }

    public void ShowSkill(bool show)
    {
        if (show)
        {
        }
    }

    public void ShowTreasure(bool show)
    {
        if (show)
        {
        }            
    }

    public void ShowTrap()
    {
        for (int i = 0; i < traps.Length; ++i)
            traps[i].SetActive(false);

        // Like the coin roll, with a (30 - step)% chance of no trap; at step 30 or more a trap
        // always shows.
        if (Random.Range(0, 100) < 30f - RoadManager.self.step)
        {
            return;
        }
        // Play time picks the variant: below 3 gives variant 0, 3 gives 1, and so on, capped at
        // the last entry.
        int trapType = Mathf.Clamp((int)Player.self.playTime - 2, 0, traps.Length - 1);
        ActiveTrap(traps[trapType].transform);
        traps[trapType].SetActive(true);
    }

    void ActiveTrap(Transform trapBox)
    {
        // Exactly one child of the chosen trap box is shown.
        int index = Random.Range(0, trapBox.childCount);
        for (int i = 0; i < trapBox.childCount; ++i)
        {
            trapBox.GetChild(i).gameObject.SetActive(i == index);
        }
    }

    void OnEnable()
    {
        if (other != null)
            other.SetActive(true);
    }

    /// <summary>
    /// Leaves the piece with no trap showing and hands any skill or treasure object back to the
    /// pool, clearing the references so it is not returned twice.
    /// </summary>
    void OnDisable()
    {
        if (traps != null)
        {
            for (int i = 0; i < traps.Length; ++i)
            {
                traps[i].SetActive(false);
            }
        }
        if (skillObj != null)
        {
            ObjectPool.self.addObject(skillObj);
            skillObj = null;
        }
        if (treasureObj != null)
        {
            ObjectPool.self.addObject(treasureObj);
            treasureObj = null;
        }
    }
}
