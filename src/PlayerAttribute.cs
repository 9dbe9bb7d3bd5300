/*
 * Holds one run's coin, score and distance tallies with setter side effects: each coin set adds
 * moveSpeed to score, 100 coins become a life, and outside level mode every 500-distance mark is
 * shown.
 */
using UnityEngine;

[System.Serializable]
public class PlayerAttribute{
	
	public int curCoin;
	public float curScore;
	public float curDistance;
	
	public int multiplier;
	public int tipDistance;
	
	public bool isLevelMode;
	
	public PlayerAttribute(){
	}
	
	public void ResetAttribute(){
		Debug.Log("reset attribute");
		tipDistance=500;
		curCoin=0;
		curScore=0;
		curDistance=0;
		multiplier=1;
		isLevelMode=Data.self.IsLevelMode;
	}	
	
	public int CurCoin{
		set{
			curCoin=value;
			curScore+=Player.self.moveSpeed;
			// Reaching 100 resets coins to 0, so CurCoin counts toward the next life, not the
			// run's total.
			if(curCoin>=100){
				Data.self.Life++;
				curCoin=0;
				RunningPanel.self.Reward();
			}
			
		}
		get{
			return curCoin;
		}
	}
	
	public float CurScore{
		set{
			curScore=value;
		}
		get{
			return curScore;
		}
	}
	
	
	public float CurDistance{
		set{
			curDistance=value;
			
			if(!isLevelMode){
				if(tipDistance<=curDistance){
					RunningPanel.self.ShowDistance(tipDistance);
					tipDistance+=500;
				}
			}
		}
		get{
			return curDistance;
		}
	}
	
	public int Multiplier{
		set{
			multiplier=value;
		}
		get{
			return multiplier;
		}
	}
}
