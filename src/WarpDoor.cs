/*
 * On click, loads LevelToLoad or starts a one-second fade. When a quest condition is set, it first
 * requires that quest's state to equal QuestState, or with AndAfter to be that state or higher.
 * Otherwise it shows the not-done message.
 */
using UnityEngine;

public class WarpDoor : MonoBehaviour
{
	public bool IfQestComplited;
	public int IdOfQuest;
	public int QuestState;
	public bool AndAfter;
	public bool FadeOut;
	public string LevelToLoad = "";

	public void Click()
	{
		// NextLevel runs before the quest check, even when the check then blocks the warp.
		Connector.NextLevel();
		if(IfQestComplited == false) {
			if(FadeOut == false) Application.LoadLevel(LevelToLoad);	else FadeIn.FadeInOut(1.0f);
		}	else {
			if(AndAfter == false) {
				if(UMQuests.CheckQuest(IdOfQuest) == QuestState) {
					if(FadeOut == false) Application.LoadLevel(LevelToLoad); else FadeIn.FadeInOut(1.0f);
				}	else UMMessageLine.ShowMsg(UMLang.NotDone);
			}
			if(AndAfter) {
				// Equal-or-greater: with QuestState 2, a quest at 3 passes only here.
				if(UMQuests.CheckQuest(IdOfQuest) == QuestState || UMQuests.CheckQuest(IdOfQuest) > QuestState) {
					if(FadeOut == false) Application.LoadLevel(LevelToLoad); else FadeIn.FadeInOut(1.0f);
				}	else UMMessageLine.ShowMsg(UMLang.NotDone);
			}
		}
	}
}
