// Game server stand-in: the message box (CMessageMgr) and the settings screen (CSettingMgr: connectfacebook, memberout).
// Messages are kept per user and sent in the home answer; a new user gets the catalogue's welcome_message.
using System.Collections.Generic;
using System.Linq;

public partial class GameServer
{
	// POST message_id, user_id -> {"error"}; the message is read ("R"). The game does not wait for this answer.
	[Endpoint("messageread")]
	Dictionary<string, object> MessageRead(Request r)
	{
		User u = FindUser(r["user_id"]);
		if (u == null) return Answer("300");
		Dictionary<string, object> m = u.messages.FirstOrDefault(x => (string)x["message_id"] == r["message_id"]);
		if (m == null) return Answer("400");
		m["status"] = "R";
		return Answer("000");
	}

	// POST message_id, user_id -> {"error"}; the message is gone ("000" is the only code the game acts on).
	[Endpoint("messagedelete")]
	Dictionary<string, object> MessageDelete(Request r)
	{
		User u = FindUser(r["user_id"]);
		if (u == null) return Answer("300");
		if (u.messages.RemoveAll(x => (string)x["message_id"] == r["message_id"]) == 0) return Answer("400");
		return Answer("000");
	}

	// POST userid, email, id, name -> {"error", "user"}; links a facebook id to the signed-in user, who becomes type "F".
	// "100": another user has that facebook id, "user" = {id, email} of that user (the game offers to sign in as it);
	// "300": the user (or the one holding the id) has left; "400": the user is already a facebook user, or no id.
	[Endpoint("connectfacebook")]
	Dictionary<string, object> ConnectFacebook(Request r)
	{
		User user = FindUser(r["userid"]);
		if (user == null) return Answer("300");
		if (r["id"] == "" || user.type == "F" || user.facebookId != null) return Answer("400");
		User holder = users.FirstOrDefault(x => x.facebookId == r["id"]);
		if (holder != null && holder.withdrawn) return Answer("300");
		if (holder != null)
		{
			Dictionary<string, object> used = Answer("100");
			used["user"] = new Dictionary<string, object> { { "id", holder.id }, { "email", holder.email ?? "" } };
			return used;
		}
		user.facebookId = r["id"];
		user.type = "F";
		// A guest has no email yet; an email user keeps theirs (and can still sign in with it).
		if (string.IsNullOrEmpty(user.email)) user.email = r["email"] != "" ? r["email"] : r["id"];
		if (user.name == "") user.name = r["name"].Trim();
		return SignedIn(user);
	}

	// POST userid -> {"error"}; the user leaves: every later call with that id gets "300".
	[Endpoint("memberout")]
	Dictionary<string, object> MemberOut(Request r)
	{
		User user = FindUser(r["userid"]);
		if (user == null) return Answer("300");
		user.withdrawn = true;
		return Answer("000");
	}
}
