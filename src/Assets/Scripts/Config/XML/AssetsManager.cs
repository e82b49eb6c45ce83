/*
 * Holds the static car table and reports whether a car is unlocked. An index with a null entry
 * counts as locked.
 */
using UnityEngine;
using System.Xml;

public class AssetsManager : MonoBehaviour
{	
	public static CarModel[] carData=null;
	private static string xmlPath = "/StreamingAssets";
	private static string xmlName = "/Config.xml";
	
	private static int MAX_TOP_NUM = 5;
	public static bool isLoad=false;
	
	public static XmlDocument xml;
	
	public static void init(){		
	}
	
	public static bool carIsUnlocked(int index){
		CarModel carData=AssetsManager.carData[index];
		if(carData==null){
			return false;
		}
		return carData.unLock;
	}
	
}
