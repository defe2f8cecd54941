/*
 * Builds requests to the game server and turns XML replies into typed lists. AddField puts
 * serverIP before a relative path, packs a dictionary into a form and starts the request. GetAuth
 * screens reply text. The ConvertXml overloads and ConvertFileXml deserialize a root list of T
 * from bytes, a string or a file path.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;

public class WWWHelper
{
    /// <summary>
    /// Base URL that AddField puts before every relative path; both platform branches return the
    /// same value.
    /// </summary>
    public static string serverIP
    {
        get
        {
            if (Application.platform == RuntimePlatform.Android ||
                    Application.platform == RuntimePlatform.IPhonePlayer )
                return "https://gameserver.example/mmaspx/";
            
            return "https://gameserver.example/mmaspx/";
        }
    }

 

	public static WWW AddField ( string szUrl, Dictionary<string,object> post )
	{
		WWWForm form = new WWWForm();
        string pwd = string.Empty;

        szUrl = serverIP + szUrl;
        // Only int, string and byte[] values are sent; values of any other type are skipped, and a
        // null value throws at GetType.
        foreach(KeyValuePair<string,object> post_arg in post)
        {
            if (post_arg.Value.GetType() == typeof(int))
            {
                form.AddField(post_arg.Key, (int)post_arg.Value);
                if (string.IsNullOrEmpty(pwd) == false)
                    pwd += "&";
                pwd += post_arg.Key + "=" + post_arg.Value;
            }
            else if (post_arg.Value.GetType() == typeof(string))
            {
                form.AddField(post_arg.Key, (string)post_arg.Value);
                if (string.IsNullOrEmpty(pwd) == false)
                    pwd += "&";
                pwd += post_arg.Key + "=" + post_arg.Value;
            }
            else if (post_arg.Value.GetType() == typeof(byte[]))
            {
                // Byte arrays go in as binary form parts rather than text fields.
                form.AddBinaryData(post_arg.Key, (byte[])post_arg.Value);
            }


        }

		// Passing a form makes this a POST, and the returned WWW has already started; callers wait
		// on it for the reply.
		return new WWW(szUrl, form);
	}

    public static string SetEncryptMAC(Dictionary<string, object> post)
    {
        string pwd = string.Empty;

        foreach (KeyValuePair<string, object> post_arg in post)
        {
            if (string.IsNullOrEmpty(pwd) == false)
                pwd += "&";
            pwd += post_arg.Key + "=" + post_arg.Value;
        }
        return null;
    }

    /// <summary>
    /// Returns false only when the whole text parses as the integer -666; any other number, and any
    /// non-numeric or empty text, returns true.
    /// </summary>
    public static bool GetAuth(string p_szText)
    {
        int nResult = 0;
        if(int.TryParse(p_szText, out nResult))
        {
            if(nResult == -666)
            {
                return false;
            }
        }
        return true;
    }

    public static List<T> ConvertXml<T>(byte[] byteXmlData)
	{
        // Starts as an empty list, so malformed XML yields an empty list here, while the string
        // overloads return null.
        List<T> listObj = new List<T>();
		MemoryStream memStream = new MemoryStream(byteXmlData );
		
		if (memStream != null)
		{
			
			XmlTextReader xmlReader = new XmlTextReader(memStream );

			if (xmlReader != null)
			{
				// Clearing the resolver stops the reader from fetching external DTDs or entities
				// named in the XML.
				xmlReader.XmlResolver = null;
				// Expects a root element holding items of T; by default XmlSerializer names the
				// root for List<T> ArrayOf followed by the type name.
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<T>));

                try
                {
                    listObj = (List<T>)xmlSerializer.Deserialize(xmlReader);
                }
                catch (Exception ex)
                {
                    Debug.LogError("XML 에러 메세지 : " + ex.Message);
                }


				xmlReader.Close();
			}
			memStream.Close();
		}
        return listObj;
	}



    public static List<T> ConvertXml<T>(string szXmlData)
    {
        List<T> listObj = null;
        StringReader strReader = new StringReader(szXmlData);

        // Consumes the first character of the input before parsing, so the XML must start at the
        // second character.
        strReader.Read();
        XmlTextReader xmlReader = new XmlTextReader(strReader);

        if (xmlReader != null)
        {
            xmlReader.XmlResolver = null;
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<T>));

            try
            {
                listObj = (List<T>)xmlSerializer.Deserialize(xmlReader);
                xmlReader.Close();

            }
            catch (Exception ex)
            {
                Debug.LogError("XML 에러 메세지 : " + ex.Message);
            }


            xmlReader.Close();
        }

        return listObj;
    }

    public static List<T> ConvertFileXml<T>(string szXmlData)
    {
        List<T> listObj = null;

        // This XmlTextReader constructor treats its argument as a URL or file path, so szXmlData
        // names what to read, not the XML text itself.
        XmlTextReader xmlReader = new XmlTextReader(szXmlData);

        if (xmlReader != null)
        {
            xmlReader.XmlResolver = null;
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<T>));

            try
            {
                listObj = (List<T>)xmlSerializer.Deserialize(xmlReader);
                xmlReader.Close();

            }
            catch (Exception ex)
            {
                Debug.LogError("XML 에러 메세지 : " + ex.Message);
            }


            xmlReader.Close();
        }

        return listObj;
    }

}
