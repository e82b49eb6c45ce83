/*
 * Places six coins, found by the names coin1 to coin6, in one of three lanes ahead of the player.
 */
using UnityEngine;

public class CoinInit : MonoBehaviour {
	public static int[] CoinPosition={25,1,-23};
	
	public static int pos=0;
	
	private static GameObject _player;

	private static GameObject[] _coinList=new GameObject[6];
	
	void Awake(){
		_player=GameObject.Find("Player");
		
		for(int i=0;i<6;i++)
		{
			_coinList[i]=GameObject.Find("coin"+(i+1));
		}
	
	}
	
	public static Vector3 getCoinPosition(int id){
		
		if(id==0){
			// Rolls of 0-1, 2-3 and 4-5 map to lanes 0, 1 and 2, a one-in-three chance each. Other
			// ids reuse that lane, spaced 50 units apart starting 1000 ahead.
			pos=Random.Range(0,6);
		
			if(pos<2){
				pos=0;
			}else if(pos>=2&&pos<4){
				pos=1;
			}else{
				pos=2;
			}
		}
		return new Vector3(CoinPosition[pos],5,_player.transform.position.z+1000+id*50);
	}
	
	public static void resetPosition(){
		GameObject coin;
		for(int i=0;i<_coinList.Length;i++)
		{
			coin=_coinList[i];
			coin.transform.position=getCoinPosition(i);
		}
	}
}
