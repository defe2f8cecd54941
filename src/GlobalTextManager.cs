/*
 * Supplies short status messages by index in Korean, Japanese or English, chosen from the device's
 * system language. A single shared instance is created lazily through GetInstance.
 */
using UnityEngine;

public class GlobalTextManager {
	
	private static GlobalTextManager instance = null;
	private static readonly object padlock = new object();
	
	public GlobalTextManager(){}
	
	public static GlobalTextManager GetInstance{
		get{
			// The lock ensures that concurrent first accesses create only one instance.
			lock(padlock){
				if(instance == null){
					instance = new GlobalTextManager();
				}
				return instance;
			}
		}
	}
	
	/// <summary>
	/// Any system language other than Korean or Japanese falls back to English.
	/// </summary>
	public string GetMessage(int nIndex){
		
		if(Application.systemLanguage == SystemLanguage.Korean)
			return GetMessageKor(nIndex);
		else if(Application.systemLanguage == SystemLanguage.Japanese)
			return GetMessageJap(nIndex);
		else
			return GetMessageEng(nIndex);
			

	}
	/// <summary>
	/// Each language table covers the same five indexes, 0 to 4; any other index returns an empty
	/// string.
	/// </summary>
	string GetMessageKor(int nIndex){
		
		string ret = string.Empty;
		switch(nIndex){
			
		case 0:
			ret = "잠깐만요~!";
			break;
		case 1:
			ret ="지금은 게임하는 중!.";
			break;
		case 2:
			ret = "바쁘다 바빠! 결재요청중이예요!.";
			break;
		case 3:
			ret = "재료를 준비하는 중입니다.";
			break;
		case 4:
			ret = "처음 화면으로 갑니다~~";
			break;
		}		
		return ret;
	}
	
	string GetMessageEng(int nIndex){
		
		string ret = string.Empty;
		switch(nIndex){
			
		case 0:
			ret = "Waiting...";
			break;
		case 1:
			ret ="Playing...";
			break;
		case 2:
			ret = "Waiting Payment...";
			break;
		case 3:
			ret = "Changing Scene...";
			break;
		case 4:
			// Index 4 shares its English text with index 3.
			ret = "Changing Scene...";
			break;
		}		
		return ret;
	}
	
	string GetMessageJap(int nIndex){
		
		string ret = string.Empty;
		switch(nIndex){
			
		case 0:
			ret = "ちょっとまってね !";
			break;
		case 1:
			ret ="いまはゲームちゅう !";
			break;
		case 2:
			ret = "おかいけいちゅうだよ!ちょっとまってて!";
			break;
		case 3:
			ret = "オッケー! つぎのばしょにいこう !";
			break;
		case 4:
			ret = "どこみるの? いまきがえてるから !";
			break;
		}		
		return ret;
	}
}
