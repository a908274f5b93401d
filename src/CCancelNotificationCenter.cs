/*
 * Keeps a string-keyed registry of objects and sends OnCancel to each registered object when
 * NotificationCancelAll is called; entries stay registered afterwards.
 */
using UnityEngine;
using System.Collections.Generic; //Dictionary를 쓰기위한 선언

public class CCancelNotificationCenter : MonoBehaviour
{
    protected Dictionary<string, GameObject> cancelObjectMap;
    
	protected void Awake ()
	{
	    cancelObjectMap = new Dictionary<string, GameObject>();
	}
	
	///notificaton을받을 object를 저장해놓는다. cancel버튼을 눌렀을 경우 저장해놓은 모든 객체들을 받아서 비쥬얼을 꺼준다.
	public void RegisteCancelNotification(string reg_key, GameObject registe_object)
	{
	    if(registe_object != null)
	    {
	        // Dictionary.Add throws if reg_key is already registered; null objects are skipped
	        // without error.
	        cancelObjectMap.Add(reg_key, registe_object);
	    }
	}
	
	public void RemoveCancelNotification(string key)
	{
	    // Empty keys are ignored, and removing an unknown key does nothing.
	    if(key.Length > 0)
	    {
	        cancelObjectMap.Remove(key);
	    }
	}
	
	public void NotificationCancelAll()
	{
	    foreach(KeyValuePair<string, GameObject> pair in cancelObjectMap )
	    {
	        GameObject menu = pair.Value;
	        menu.SendMessage("OnCancel");
	    }
	}
}
