using UnityEngine;
using UnityEngine.UI;

public partial class settingsScript_settings : MonoBehaviour
{
	/// <summary>
	/// "open" shows the warning dialogue and "close" hides it; "gameSettings" opens it for the
	/// reset of the game settings, the third branch of ClearData.
	/// </summary>
	public virtual void OpenCloseWarningDialogue(string openClose)
	{
		bool open = openClose != "close";
		gameSettings = openClose == "gameSettings";
		((Image)GameObject.Find("WarningDialogue").GetComponent(typeof(Image))).enabled = open;
		((Text)GameObject.Find("WarningDialogue").GetComponent(typeof(Image)).GetComponentInChildren(typeof(Text))).enabled = open;
		menuOpen = open;
	}
}
