/*
 * Each time the object is enabled, shows label3, label2, label1 and labelGO in turn for one second
 * each, then hides all four.
 */
using UnityEngine;
using System.Collections;

public class ReadyUI : MonoBehaviour {
	
	
	public GameObject label1;
	public GameObject label2;
	public GameObject label3;
	public GameObject labelGO;
	
	/// <summary>
	/// Hides every label up front, so none shows before the coroutine's first step.
	/// </summary>
	void Awake(){
		label1.SetActiveRecursively(false);
		label2.SetActiveRecursively(false);
		label3.SetActiveRecursively(false);
		labelGO.SetActiveRecursively(false);
	}
	
	void OnEnable(){
		// Unity stops this coroutine when the object is deactivated, so enabling the object again
		// restarts the sequence from label3.
		StartCoroutine("ready");
	}
	
	/// <summary>
	/// Each step activates exactly one label and deactivates the other three, so the result never
	/// depends on the previous step.
	/// </summary>
	IEnumerator ready(){
		label1.SetActiveRecursively(false);
		label2.SetActiveRecursively(false);
		label3.SetActiveRecursively(true);
		labelGO.SetActiveRecursively(false);
		yield return new WaitForSeconds(1f);
		
		label1.SetActiveRecursively(false);
		label2.SetActiveRecursively(true);
		label3.SetActiveRecursively(false);
		labelGO.SetActiveRecursively(false);
		yield return new WaitForSeconds(1f);
		
		label1.SetActiveRecursively(true);
		label2.SetActiveRecursively(false);
		label3.SetActiveRecursively(false);
		labelGO.SetActiveRecursively(false);
		yield return new WaitForSeconds(1f);
		
		label1.SetActiveRecursively(false);
		label2.SetActiveRecursively(false);
		label3.SetActiveRecursively(false);
		labelGO.SetActiveRecursively(true);
		yield return new WaitForSeconds(1f);
		
		// After four seconds in all, every label is hidden again.
		label1.SetActiveRecursively(false);
		label2.SetActiveRecursively(false);
		label3.SetActiveRecursively(false);
		labelGO.SetActiveRecursively(false);
	}
	
	
	
}
