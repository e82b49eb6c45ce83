/*
 * When enabled, fills five labels from the first five entries of GameConfig.checkTop(0) and one
 * label from the saved lastScore, which defaults to 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class TopUI : MonoBehaviour {
	
	public UILabel[] labels;
	public UILabel lastLabel;
	
	
	List<int> list;
	void OnEnable(){
		setData();	
	}
	
	void setData(){
		
		list=GameConfig.checkTop(0);
		
		// Both labels and list need at least five entries, or indexing throws.
		for (int i = 0; i < 5; i++)
		{
			labels[i].text=list[i]+string.Empty;
		}
		
		lastLabel.text=PlayerPrefs.GetInt("lastScore",0)+string.Empty;
		
	}
	
}
