/*
 * Holds the car definitions and the high-score table, both persisted in PlayerPrefs. On first run,
 * getLocalConfig wipes all PlayerPrefs, seeds CarModel1..N from localData, then reloads them into
 * AssetsManager.carData. checkTop seeds five zero scores if none exist, inserts the new score in
 * rank order and saves the top five. unlockCar flips a car's unlock flag in memory and in
 * PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;

//游戏配置类,用来配置车的信息如速度等等
public class GameConfig : MonoBehaviour
	{
		/// <summary>
		/// Fields by position: name, life, aSpeed, maxSpeed, control, price, unlock flag ("1" means
		/// unlocked).
		/// </summary>
		static string[] localData = new string[]
		{
				"car1|1|1|1|1|0|1", //life | aspeed | maxspeed | control
				"car2|2|2|2|2|1250|0",
				"car3|2|3|3|2|2500|0",
		};
		
		public static string version = "zh_1.0";//版本号
		
		static string[] ConfigInfo;//存储配置信息
		//取得游戏配置信息
		public static string[] getConfig()
		{
			// getLocalConfig runs only on the first call, while ConfigInfo is still null.
			if(ConfigInfo == null)
			{
				ConfigInfo = new string[0];
				getLocalConfig();
			}
			return ConfigInfo;
		}
		//返回得分列表
		
		static List<int> topList;
		
		public static List<int> checkTop(int score)
		{
			topList = new List<int>();
			
			if(PlayerPrefs.HasKey("topNum"))
			{
				int _num = PlayerPrefs.GetInt("topNum");
				for (int i = 0; i < _num; i++)
				{
					topList.Add(PlayerPrefs.GetInt("top"+i));
				}
			}else
			{
				// First run seeds five zero scores under keys top0..top4.
				PlayerPrefs.SetInt("topNum",5);
				int _num = PlayerPrefs.GetInt("topNum");
				for (int i = 0; i < _num; i++)
				{
					PlayerPrefs.SetInt("top"+i,0);
					topList.Add(PlayerPrefs.GetInt("top"+i));
				}
			}
			
			SortScore(score);
			
			// lastScore is only written for positive scores.
			if(score > 0) {
				PlayerPrefs.SetInt("lastScore", score);
			}
			
			return topList;
		} 
		
		static int[] scoreList; 
		
		/// <summary>
		/// Expects at least five entries. Example: tops 900,500,300,0,0 and score 400 inserts at
		/// index 2; only the first five are saved, so the last 0 falls off. A score not above
		/// topList[4] is not inserted.
		/// </summary>
		static List<int> SortScore(int _score)
		{
			//查看排行
			
			if(_score > topList[0]){
				topList.Insert(0, _score);
			}else if(_score > topList[1]&&_score <= topList[0])
			{
				topList.Insert(1,_score);
			}else if(_score > topList[2]&&_score <= topList[1])
			{
				topList.Insert(2,_score);
			}
				else if(_score > topList[3]&&_score <= topList[2])
			{
				topList.Insert(3,_score);
			}else if(_score > topList[4]&&_score <= topList[3])
			{
				topList.Insert(4,_score);
			}
			
			PlayerPrefs.SetInt("top0",topList[0]);
			PlayerPrefs.SetInt("top1",topList[1]);
			PlayerPrefs.SetInt("top2",topList[2]);
			PlayerPrefs.SetInt("top3",topList[3]);
			PlayerPrefs.SetInt("top4",topList[4]);
			
			return topList;
		} 
		
		//取得本地数据
		public static void getLocalConfig()
		{
			 if(PlayerPrefs.HasKey("FirstWrite"))
			{
				// carData slots 1..localData.Length are filled and slot 0 stays empty, matching
				// 1-based CarShower.selectedIndex and the CarModel1.. keys.
				AssetsManager.carData = new CarModel[7];
			for (int i = 1; i < localData.Length + 1; i++)
			{
				string _carInfo = PlayerPrefs.GetString("CarModel"+i,localData[i-1]);
				   string[] _carList = _carInfo.Split ("|" [0]);
               	
				CarModel m_CarModel = new CarModel ();
					
				m_CarModel.carName = _carList[0];
				m_CarModel.life = _carList[1];
				m_CarModel.aSpeed = _carList[2];
				m_CarModel.maxSpeed = _carList[3];
				m_CarModel.control = _carList[4];
				m_CarModel.price = _carList[5];
				
				Debug.Log("CAR.PRICE"+i+":"+m_CarModel.price);
				m_CarModel.unLock = (_carList[6] == "1");
				
				AssetsManager.carData[i] = m_CarModel;
			}
			}else
			{
				// Clears every PlayerPrefs key, high scores included, before seeding the defaults;
				// the recursive call then takes the branch above.
				PlayerPrefs.DeleteAll();
				PlayerPrefs.SetString("FirstWrite","1");
				for (int i = 0; i < localData.Length; i++)
				{
				PlayerPrefs.SetString("CarModel" + (i + 1), localData[i]);
				Debug.Log("localData["+i+"]:"+localData[i]);
				}
				getLocalConfig();
				}
		}
		//解锁功能
		
		public static void unlockCar(){
			var cardata = AssetsManager.carData [CarShower.selectedIndex];
				cardata.unLock = true;
				AssetsManager.carData[CarShower.selectedIndex]=cardata;
				// Rebuilds the entry from the in-memory localData string, not the PlayerPrefs
				// value, and writes it back to both.
				var _info = localData[CarShower.selectedIndex - 1];
			   	string[] _carList = _info.Split ("|" [0]);
				
				_carList[6] = "1";
				
				var _data = _carList[0]+"|"+_carList[1]+"|"+_carList[2]+"|"+_carList[3]+"|"+_carList[4]+"|"+_carList[5]+"|"+_carList[6];
				localData[CarShower.selectedIndex - 1] = _data;
                PlayerPrefs.SetString("CarModel" + CarShower.selectedIndex, localData[CarShower.selectedIndex - 1]);
				SelectCarUI.instance.changeSelect();
		}
	}
