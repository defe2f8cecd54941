/*
 * Describes one popup button as plain public fields: a label, a use flag, and an optional target
 * object, function name and parameter. Each of the three constructors sets the use flag to true
 * and fills more of these fields.
 */
using UnityEngine;

public class CPopupManagerButton
{
	public bool bUse;
	public string strName = string.Empty;
	public GameObject goSendMessageTarget;
	public string strSendMessageFunction = string.Empty;
	public object objSendMessageParam;

	/// <summary>
	/// Label-only button: the target and parameter stay null, and the function name stays empty.
	/// </summary>
	public CPopupManagerButton( string p_strName )
	{
		bUse = true;
		strName = p_strName;
	}

	public CPopupManagerButton( string p_strName, GameObject p_goSendMessageTarget, string p_strSendMessageFunction )
	{
		bUse = true;
		strName = p_strName;
		goSendMessageTarget = p_goSendMessageTarget;
		strSendMessageFunction = p_strSendMessageFunction;
	}

	public CPopupManagerButton( string p_strName, GameObject p_goSendMessageTarget, string p_strSendMessageFunction, object p_objSendMessageParam )
	{
		bUse = true;
		strName = p_strName;
		goSendMessageTarget = p_goSendMessageTarget;
		strSendMessageFunction = p_strSendMessageFunction;
		objSendMessageParam = p_objSendMessageParam;
	}
}
