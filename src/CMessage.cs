using UnityEngine;

/// <summary>
/// One message of the player's mail box (UserInfo.messageList), filled from the server's home
/// answer. All fields are text as the server sends them.
/// </summary>
public class CMessage
{
	public string messageId;                //숫자 문자열
	public string status;                   //"Y" 새 메시지, "R" 읽음
	public string type;                     //"L" 편지, "E" 이벤트, "A" 알림, "F" 숲
	public string title;
	public string message;
	public string treeName;
	public string mainImage;                //이미지 URL
	public string postImage;
	public string btnType1;
	public string btnType2;
	public string btnMessage;               //버튼 글자
	public string startDate;                //"yyyy-mm-dd hh:mm:ss"
	public string endDate;
}
