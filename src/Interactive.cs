/*
 * Two clickable scripts that show a message in the player's language. Each copies the language's
 * text at Start, so later language changes are not seen. Comment shows a plain message line, and
 * MessBox shows either a single box or a two-option box that also queues a level to load.
 */
using UnityEngine;

[System.Serializable]
public class Comment : MonoBehaviour
{
	public string CommentLang0 = "";
	public string CommentLang1 = "";
	private string MString = "";

	public virtual void Start(){
	
		// Language 0 and 1 pick the two texts; any other value leaves the message empty.
		if (UMStats.Lang == 0){
			MString = CommentLang0;
		}
		
		if (UMStats.Lang == 1){
			MString = CommentLang1;
		}
	
	}
	
	public virtual void Click(){
		UMMessageLine.ShowMsg(MString);
	}
}

[System.Serializable]
public class MessBox : MonoBehaviour
{
	public string CommentLang0 = "";
	public string CommentLang1 = "";
	public bool TwoOptions;
	public string LevelToLoad = "";
	private string MString = "";

	public virtual void Start(){
	
		if (UMStats.Lang == 0){
			MString = CommentLang0;
		}
		
		if (UMStats.Lang == 1){
			MString = CommentLang1;
		}
	}
	
	public virtual void Click(){
	
		if (!TwoOptions){UMMessageLine.ShowMsgBox(MString);}
		
		if (TwoOptions == true){
			UMMessageLine.ShowOptBox(MString);
			// Inspector strings default to empty, not null, so this sets the load flags whenever
			// two options are used.
			if (LevelToLoad != null){
				UMMessageLine.LevelLoad = true;
				UMMessageLine.LevelLoadName = LevelToLoad;
			}
		}
	}
}
