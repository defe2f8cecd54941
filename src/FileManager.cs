/*
 * Loads and saves game data as XML: the player record held by UserInfoManager is written to and
 * read from a file in a per-platform Data folder, and the level list is read from a bundled
 * resource into UserInfoManager. The component is created on demand by GetInstance, whose Awake
 * resolves and creates the folder, and each coroutine calls InitPath again before touching a file.
 * The coroutines do their work before or around a single yield, so they take effect only when
 * started with StartCoroutine or iterated to the end.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;
public class FileManager : MonoBehaviour
{
	
	string szFolderName;
	string szFileName = "userLocalInfo.xml";
	string szRecordFileName = "UserRecord.xml";
	private static FileManager instance = null;
	
	public static FileManager GetInstance{
		get{
			if(null == instance){
				// Creates a fresh GameObject on first access; AddComponent runs Awake, so the data
				// folder exists before any caller uses the instance.
				instance = new GameObject().AddComponent(typeof(FileManager)) as FileManager;
				instance.gameObject.name = "FileManager";
			}			
			return instance;  
		}
	}
	/// <summary>
	/// Returns the Data folder path ending in a slash, so file names can be appended directly;
	/// desktop builds use a folder beside the data directory, and Android or iOS use persistent
	/// storage. The folder is created if absent, so a deleted folder is recreated on the next call.
	/// </summary>
	private string InitPath(){
		szFolderName = Application.dataPath + "/../Data/";
		if (Application.platform == RuntimePlatform.Android 
			  || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			szFolderName = Application.persistentDataPath + "/Data/";
			Debug.Log (szFolderName + " Android file Path");
		}
		if(!Directory.Exists(szFolderName)){
			Directory.CreateDirectory(szFolderName);
		}
		return szFolderName;
	}
	public void Awake(){
		InitPath ();
	}
	
	public IEnumerator WriteUserRecordXml(){
		string szPath = InitPath() + szRecordFileName;
		// Both branches serialize the same way: the writer creates the file, or overwrites an
		// existing one, with the current in-memory record.
		if(!File.Exists(szPath)){
			XmlTextWriter tw = new XmlTextWriter(szPath,System.Text.Encoding.UTF8);   
			tw.Formatting = Formatting.Indented;
			XmlSerializer ser = new XmlSerializer( UserInfoManager.GetInstance.MyRecord.GetType() );
			ser.Serialize(tw,UserInfoManager.GetInstance.MyRecord);
			tw.Close();
		}
		else{
			XmlTextWriter tw = new XmlTextWriter(szPath,System.Text.Encoding.UTF8);   
			tw.Formatting = Formatting.Indented;
			XmlSerializer ser = new XmlSerializer( UserInfoManager.GetInstance.MyRecord.GetType() );
			ser.Serialize(tw,UserInfoManager.GetInstance.MyRecord);
			tw.Close();
			
		}
		yield return true;
	}
	public IEnumerator ReadUserRecordXml()
	{
		string szPath = InitPath () + szRecordFileName;
	  	// A missing file is seeded with the current in-memory record instead of being read, so the
	  	// record keeps its present values.
	  	if(!File.Exists(szPath))
		{
          Debug.Log("No exist "+szPath);
          Debug.Log(szPath+" current file path");
          XmlTextWriter textWriter = new XmlTextWriter(szPath, System.Text.Encoding.UTF8);
            textWriter.Formatting = Formatting.Indented;
          XmlSerializer ser = new XmlSerializer(UserInfoManager.GetInstance.MyRecord.GetType());
          ser.Serialize(textWriter, UserInfoManager.GetInstance.MyRecord);
          textWriter.Close();
		}
		else
		{
          string szURL = "file://"+szPath;
          WWW www = new WWW(szURL);
		    yield return www;
		    // On a read error the in-memory record is left unchanged.
		    if(www.error ==null)
		    {
				MemoryStream streamRead = new MemoryStream(www.bytes);
				XmlTextReader textReader = new XmlTextReader(streamRead);                             
				// A null resolver stops the reader from fetching external resources referenced by
				// the document.
				textReader.XmlResolver = null;
				XmlSerializer ser = new XmlSerializer(UserInfoManager.GetInstance.MyRecord.GetType());
				UserInfoManager.GetInstance.MyRecord = (Record)ser.Deserialize(textReader);
		  	}
		}
        yield return true;
	}
	
	public IEnumerator ReadLevelXML(){
		// The level table must exist as a text asset at this path under a Resources folder; its
		// bytes are deserialized as a list of Level into UserInfoManager.
		TextAsset data = Resources.Load("XMLdata/LevelData", typeof(TextAsset)) as TextAsset;       	
		MemoryStream stream = new MemoryStream(data.bytes); 
		TextReader textreader = new StreamReader(stream);
		XmlSerializer ser = new XmlSerializer(typeof(List<Level>));    
		UserInfoManager.GetInstance.listLevelData = (List<Level>)ser.Deserialize(textreader);
		textreader.Close();
		stream.Close();
		
		yield return true;		
	}
}
