using Xunit;

/// <summary>Interaction, doors and crates, pickups, comments and boxes, NPC dialogue.</summary>
public class InteractionTests
{
	const string Base = """
		set UMStats.Lang=0
		set Connector.FPSCon=false
		set ConversationController.ConversationState=0
		set ConversationController.ActionConvState=0
		object Game
		add Game UMStats
		add Game UMLang
		add Game UMMessageLine
		set CharacterInteractor.RayObj=null
		set AnimatedInteractions.Player=null
		set ClickToObject.PlayerT=null

		""";

	// The ray from one unit above the player finds a comment ("Look"), E sends Click; the button
	// stays 5 frames after the ray leaves; an Item is taken and destroyed; layer 10 is ignored.
	[Fact]
	public void InteractorRayButtonsAndClick()
	{
		string o = ScenePlayer.Run(Base + """
			object Player tag=Player
			add Player CharacterInteractor
			object Note tag=Comment pos=0,1,2
			add Note BoxCollider
			add Note Comment CommentLang0="A note"
			object Spot tag=SaveGame pos=2,1,0
			add Spot BoxCollider
			frames 2
			gui
			key E
			frames 1
			print UMMessageLine.textStreeng
			set Player.Transform.eulerAngles=0,90,0
			frames 1
			gui
			set Player.Transform.eulerAngles=0,180,0
			frames 5
			gui
			frames 1
			gui
			object Can tag=Item pos=0,1,-2
			add Can BoxCollider
			frames 1
			gui
			key E
			frames 1
			print Can.Transform.position
			object Door tag=OpenDoor layer=10 pos=0,1,-3
			add Door BoxCollider
			frames 1
			gui
			""");
		Assert.Contains("button \"Look\" 1152,432 576x108\nUMMessageLine.textStreeng = A note", o);
		Assert.Contains("button \"Save Game\"", o);
		// Five frames after turning away the button is still there, one more and it is gone.
		Assert.Contains("button \"Save Game\" 1152,432 576x108\nlabel \"A note\" 96,918 1728x108\nbutton \"Save Game\" 1152,432 576x108\nlabel \"A note\" 96,918 1728x108\nlabel \"A note\" 96,918 1728x108\nbutton \"Take\"", o);
		Assert.Contains("no object Can", o);
		Assert.DoesNotContain("Open/Close", o);
	}

	// While the button stays after the ray leaves, E clicks the object that showed it, not
	// nothing or the untagged wall now ahead; a pickup hidden by its Click is not taken twice.
	[Fact]
	public void ButtonClicksWhatShowedIt()
	{
		string o = ScenePlayer.Run(Base + """
			object Player tag=Player
			add Player CharacterInteractor
			object Note tag=Comment pos=0,1,2
			add Note BoxCollider
			add Note Comment CommentLang0="A note"
			object Wall pos=2,1,0
			add Wall BoxCollider
			add Wall Comment CommentLang0="A wall"
			object Can tag=TakeItem pos=0,1,-2
			add Can BoxCollider
			add Can TakeItem ItemsID=5|0 ItemsQuantity=1|0
			set UMItems.Item[5]=0
			frames 2
			set Player.Transform.eulerAngles=0,270,0
			key E
			frames 1
			print UMMessageLine.textStreeng
			set Player.Transform.eulerAngles=0,90,0
			key E
			frames 1
			print UMMessageLine.textStreeng
			set Player.Transform.eulerAngles=0,180,0
			frames 1
			key E
			frames 1
			key E
			frames 1
			print UMItems.Item[5]
			""");
		Assert.Contains("UMMessageLine.textStreeng = A note\nUMMessageLine.textStreeng = A note\nUMItems.Item[5] = 1", o);
		Assert.DoesNotContain("[error]", o);
	}

	// A touch casts a ray from the camera and sends Click within ClickDistance; in FPS mode the
	// interactor casts from the camera and a touched Monster turns the player towards it.
	[Fact]
	public void TouchClicksAndTurnsToMonster()
	{
		string o = ScenePlayer.Run(Base + """
			set Connector.FPSCon=true
			object Player tag=Player pos=5,0,0
			object Cam tag=MainCamera
			add Cam Camera
			add Cam CharacterInteractor
			add Cam ClickToObject StandartObjects=true
			object Far pos=0,0,6
			add Far BoxCollider
			add Far NPCTalk ConversationStateIfTalk=9
			object Bob pos=0,0,3
			add Bob BoxCollider
			add Bob NPCTalk ConversationStateIfTalk=7 UseTalkSign=false
			frames 2
			gui
			touch 960 540
			frames 1
			print ConversationController.ConversationState
			set ConversationController.ConversationState=0
			touch 960 540 Stationary
			frames 1
			print ConversationController.ConversationState
			set Bob.Transform.position=0,0,30
			touch 960 540
			frames 1
			print ConversationController.ConversationState
			object Zed tag=Monster pos=2.6,0,1.5
			add Zed BoxCollider
			set Cam.Transform.eulerAngles=0,60,0
			touch 960 540
			frames 1
			print Player.Transform.eulerAngles
			set Player.Transform.eulerAngles=0,0,0
			set Cam.Transform.eulerAngles=0,180,0
			touch 960 540
			frames 1
			print Player.Transform.eulerAngles
			""");
		Assert.Contains("Raycasting from camera", o);
		Assert.Contains("button \"Talk\"", o);
		// A finger held on Bob sends no second Click.
		Assert.Contains("ConversationState = 7\nConversationController.ConversationState = 0\n", o);
		Assert.DoesNotContain("talk:9", o);
		Assert.Contains("Player.Transform.eulerAngles = (0.0, 292.7, 0.0)", o);
		// A later touch that hits nothing does not turn the player to the old monster again.
		Assert.EndsWith("Player.Transform.eulerAngles = (0.0, 0.0, 0.0)\n", o);
	}

	// Open forwards, blocked while playing, close backwards; key door; closed door; child part;
	// bonus crate gives PrizeIn items once with a message and closes itself after about 2 s.
	[Fact]
	public void DoorsAndCrates()
	{
		string o = ScenePlayer.Run(Base + """
			set UMItems.Item[5]=0
			set UMItems.Item[20]=0
			set Connector.MessLineCon=true
			object Door
			add Door Animation clip=clip:Swing
			add Door DoorOpen_Close Door=Opened
			object Handle parent=Door
			add Handle DoorOpen_Close Door=Child
			object Vault
			add Vault Animation clip=clip:Vault
			add Vault DoorOpen_Close Door=OpenWithKey KeyItemID=5
			object Wall
			add Wall DoorOpen_Close Door=Closed
			object Crate
			add Crate Animation clip=clip:Lid
			add Crate DoorOpen_Close Door=Opened ItsBonusCrate=true ItemIDToGive=20
			frames 1
			send Handle Click
			frames 10
			send Door Click
			frames 50
			send Door Click
			send Vault Click
			print UMMessageLine.textStreeng
			set UMItems.Item[5]=1
			send Vault Click
			set UMMessageLine.textStreeng=x
			send Wall Click
			print UMMessageLine.textStreeng
			send Crate PrizeIn 3
			send Crate Click
			print UMMessageLine.textStreeng
			frames 100
			print UMItems.Item[20]
			frames 15
			send Crate Click
			print UMItems.Item[20]
			""");
		Assert.Contains("plays Swing\n[log] Animation: plays Swing backwards\nUMMessageLine.textStreeng = Its locked\n[log] Animation: plays Vault\nUMMessageLine.textStreeng = Its locked\n", o);
		Assert.Contains("plays Lid\nUMMessageLine.textStreeng = Food + 3\nUMItems.Item[20] = 3\n[log] Animation: plays Lid backwards\nUMItems.Item[20] = 3", o);
	}

	// Both quantities added, "+ N NAME" in the current language, last taken item, object hidden.
	[Fact]
	public void TakeItem()
	{
		string o = ScenePlayer.Run(Base + """
			set UMStats.Lang=1
			set UMItems.Item[20]=1
			set UMItems.Item[38]=0
			object Bag
			add Bag TakeItem ItemName=Food|Еда ItemsID=20|38 ItemsQuantity=2|4
			frames 1
			send Bag Click
			frames 1
			gui
			print UMItems.Item[20]
			print UMItems.Item[38]
			print Connector.LastTakenItem
			print Bag
			""");
		Assert.Contains("label \"+ 2 Еда\"", o);
		Assert.Contains("Item[20] = 3\nUMItems.Item[38] = 4\nConnector.LastTakenItem = 20\nBag = (0.0, 0.0, 0.0) inactive", o);
	}

	// Comment on the message line, MessBox with OK, two-option MessBox whose Yes loads the level.
	[Fact]
	public void CommentAndBoxes()
	{
		string o = ScenePlayer.Run("""
			set UMStats.Lang=1
			set UMMessageLine.LevelLoad=false
			scene Room
			object Game
			add Game UMStats
			add Game UMLang
			add Game UMMessageLine
			object Note
			add Note Comment CommentLang0=Hello CommentLang1=Привет
			object Board
			add Board MessBox CommentLang1=Объявление
			object Gate
			add Gate MessBox CommentLang1=Уйти? TwoOptions=true LevelToLoad=Street
			end
			load Room
			frames 1
			send Note Click
			send Board Click
			frames 1
			gui
			print UMStats.CustomPause
			click OK
			frames 1
			send Gate Click
			frames 1
			gui
			click Да
			frames 1
			print Application.loadedLevelName
			""");
		Assert.Contains("label \"Привет\" 96,918 1728x108\nlabel \"Объявление\" 634,356 653x367\nbutton \"OK\"", o);
		Assert.Contains("UMStats.CustomPause = true", o);
		Assert.Contains("label \"Уйти?\" 634,356 653x367\nbutton \"Нет\" 1056,648 192x108\nbutton \"Да\"", o);
		Assert.Contains("loadedLevelName = Street", o);
	}

	const string Talk = """
		set CamControl.DisabledAll=false
		prefab Bubble
		add Game ConversationController
		add Game SignsController SignObject=@Bubble
		object Player tag=Player
		add Player CharacterController
		add Player CharacterInteractor
		object Bob pos=0,1,2
		add Bob BoxCollider
		add Bob NPCTalk ConversationStateIfTalk=1
		object Hello
		add Hello ReplyAndAnswers StartThisReply=1 ReplyTextLang0="Hi there" Portrait=tex:Bob|tex:Bob ButtonName_1=Dance|Танец ReplyIfPressed_1=2 ButtonName_2=nan|nan UseAutoOptions=1
		object StageCam
		add StageCam Camera
		object Stage
		object Spot parent=Stage pos=3,0,3

		""";

	// Sign over the looked-at NPC, E starts its state, node text/portrait/buttons, pause while
	// talking; the animated interaction pins the player, switches cameras and undoes it; Leave closes.
	[Fact]
	public void NpcDialogueAndAnimatedInteraction()
	{
		string o = ScenePlayer.Run(Base + Talk + """
			object Watch
			add Watch ReplyAndAnswers StartThisReply=2 ButtonName_1=Stop|Стоп ReplyIfPressed_1=1 ButtonName_2=nan|nan
			add Stage AnimatedInteractions ActiveIfConversationState=2 InteractionCamera=@StageCam AnimationName=Dance AnimationValue=3
			frames 2
			print SignsController.SignObjectS
			key E
			frames 2
			gui
			print UMStats.CustomPause
			click "1. Dance"
			frames 3
			print Player
			print Player.CharacterController.enabled
			print StageCam.Camera.enabled
			print CamControl.DisabledAll
			print Connector.AnimName
			print Connector.AnimationValue
			print UMStats.CustomPause
			click "1. Stop"
			frames 2
			print Player.CharacterController.enabled
			print StageCam.Camera.enabled
			print CamControl.DisabledAll
			print Connector.AnimationValue
			click "3. Leave"
			frames 11
			print ConversationController.ConversationState
			print UMStats.CustomPause
			print SignsController.SignObjectS
			""");
		Assert.Contains("SignObjectS = (0.0, 3.0, 2.0) active\n[log] Call talk:1\n", o);
		Assert.Contains("texture Bob 1596,432 324x648\nlabel \"Hi there\" 96,756 1344x108\nbutton \"1. Dance\" 96,853 864x108\nbutton \"3. Leave\" 960,853 864x108\nUMStats.CustomPause = true", o);
		Assert.Contains("Player = (3.0, 0.0, 3.0) active\nPlayer.CharacterController.enabled = false\nStageCam.Camera.enabled = true\nCamControl.DisabledAll = true\nConnector.AnimName = Dance\nConnector.AnimationValue = 3\nUMStats.CustomPause = false", o);
		Assert.Contains("enabled = true\nStageCam.Camera.enabled = false\nCamControl.DisabledAll = false\nConnector.AnimationValue = 0\nConversationController.ConversationState = 0\nUMStats.CustomPause = false\nSignsController.SignObjectS = (0.0, 3.0, 2.0) inactive", o);
	}

	// A NoPause node does not pause; with ActiveUntil the interaction holds past its
	// state and ends only at ActiveUntilState.
	[Fact]
	public void NoPauseAndActiveUntil()
	{
		string o = ScenePlayer.Run(Base + Talk + """
			object Quiet
			add Quiet ReplyAndAnswers StartThisReply=3 NoPause=true ButtonName_1=nan|nan ButtonName_2=nan|nan
			add Stage AnimatedInteractions ActiveIfConversationState=2 ActiveUntil=true ActiveUntilState=3 InteractionCamera=@StageCam
			frames 2
			set ConversationController.ConversationState=2
			frames 3
			set ConversationController.ConversationState=1
			frames 2
			print StageCam.Camera.enabled
			set ConversationController.ConversationState=3
			frames 3
			print StageCam.Camera.enabled
			print UMStats.CustomPause
			""");
		Assert.Contains("StageCam.Camera.enabled = true\nStageCam.Camera.enabled = false\nUMStats.CustomPause = false", o);
	}
}
