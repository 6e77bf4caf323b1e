using UnityEngine;
using Xunit;

/// <summary>Controls (J31), cameras (J32), coins and menu kit (J33), sound and scenery (J34).</summary>
public class ControlsTests
{
	const string Clear = """
		set UMStats.Paused=false
		set UMStats.CutSc=false
		set UMStats.CustomPause=false
		set Connector.JoyInputX=0
		set Connector.JoyInputY=0
		set Connector.JoyInputRX=0
		set Connector.JoyInputRY=0
		""";

	[Fact]
	public void J31_JoysticksMoveTurnAndPushButtonsArrowsAndBallRoll()
	{
		string o = ScenePlayer.Run(Clear + "\n" + """
			set UMStats.Sens=0
			object Player tag=Player
			add Player CharacterController
			add Player FPSControl
			add Player Push
			object Cam tag=MainCamera parent=Player
			object Crate pos=0,0,3
			add Crate BoxCollider
			add Crate Rigidbody
			object L
			add L CustomJoystick
			object R
			add R CustomJoystick RightJoy=true
			object B
			add B MTButtons ButtonPlaces[0]=0.8,0.1
			add B ArrowsJS ArrowU=tex:U ArrowD=tex:D ArrowL=tex:L ArrowR=tex:R
			object Ball pos=100,0,0
			add Ball BoxCollider
			add Ball Rigidbody
			add Ball RollABall speed=100
			frames 1
			gui
			touch 270 470
			frames 50
			print Connector.JoyInputY
			print Player
			print Crate.Rigidbody.velocity
			touch 0 0 Ended
			touch 1714 270
			frames 10
			print Connector.JoyInputY
			print Connector.JoyInputRX
			print Player.Transform.eulerAngles
			touch 1714 270 Ended
			touch 1600 900
			frames 4
			call MTButtons.Button 0
			frames 1
			call MTButtons.Button 0
			accel 0,-1,0
			frames 50
			print Ball.Rigidbody.velocity
			print Ball.Transform.eulerAngles
			""");
		Assert.Contains("texture U 211,680 192x192", o);
		Assert.Contains("texture R 403,864 192x192", o);
		Assert.Contains("Connector.JoyInputY = -2", o);
		Assert.Contains("Player = (0.0, 0.0, 5.9)", o);
		Assert.Contains("Crate.Rigidbody.velocity = (0.0, 0.0, 2.0)", o);
		Assert.Contains("Connector.JoyInputY = 0", o);
		Assert.Contains("Connector.JoyInputRX = -1", o);
		Assert.Contains("Player.Transform.eulerAngles = (0.0, 18.9, 0.0)", o);
		Assert.Contains("MTButtons.Button = true\nMTButtons.Button = false", o);
		Assert.Contains("Ball.Rigidbody.velocity = (2.0, 0.0, 0.0)", o);
		Assert.Contains("Ball.Transform.eulerAngles = (0.0, 0.0, 247.7)", o);
	}

	// Mend: Normal (0), Fast (1) and Slow (2) walk at x1, x1.25 and x0.75 of 3 units a second.
	[Fact]
	public void J31_CursorSpeedNormalFastSlow()
	{
		foreach (var (sens, z) in new[] { (0, "2.4"), (1, "3.0"), (2, "1.8") })
		{
			string o = ScenePlayer.Run(Clear + "\n" + $"""
				set UMStats.Sens={sens}
				object Player tag=Player
				add Player CharacterController
				add Player FPSControl
				object Cam tag=MainCamera
				frames 1
				hold w
				frames 41
				print Player
				""");
			Assert.Contains($"Player = (0.0, 0.0, {z})", o);
		}
	}

	[Fact]
	public void J32_CamerasFollowGlideAndClip()
	{
		string o = ScenePlayer.Run(Clear + "\n" + """
			set SideCam.FromBehind=false
			set SideCam.DownTimer=0
			set Stat.MenState=1
			object B
			add B MTButtons ButtonPlaces[0]=0.8,0.1
			object Player tag=Player
			object Side
			add Side SideCam
			object MenuCam
			object SpotB pos=10,0,0
			object Rig
			add Rig CamMovment Cam=@MenuCam CamPositions=@MenuCam|@SpotB MenStat=0|1|9|9|9|9|9|9|9|9
			object T pos=4,2,9 rot=0,90,0
			object F2
			add F2 SmoothFollow2D target=@T
			object F
			add F FollowTransform targetTransform=@T faceForward=true
			object Water pos=0,0,0
			object Refl pos=0,5,-10 rot=30,0,0
			add Refl Camera
			add Refl ObliqueNear plane=@Water
			frames 1
			print Side
			print Side.Transform.eulerAngles
			touch 1600 900
			frames 1
			print Side.Transform.parent
			frames 15
			touch 1600 900
			frames 50
			print Side.Transform.parent
			print MenuCam
			print F2
			print F
			print F.Transform.forward
			""");
		Assert.Contains("Side = (15.0, 15.0, -1.0)", o);
		Assert.Contains("Side.Transform.eulerAngles = (43.0, 273.8, 0.0)", o);
		Assert.Contains("Side.Transform.parent = Player", o);
		Assert.Contains("Side.Transform.parent = null", o);
		Assert.Contains("MenuCam = (7.4, 0.0, 0.0)", o);
		Assert.Contains("F2 = (4.0, 2.0, 0.0)", o);
		Assert.Contains("F = (4.0, 2.0, 9.0)", o);
		Assert.Contains("F.Transform.forward = (1.0, 0.0, 0.0)", o);
		// A point on Water's plane (y = 0) lies on the camera's near plane: NDC z = -1.
		var cam = GameObject.Find("Refl").GetComponent<Camera>();
		Vector3 v = cam.worldToCameraMatrix.MultiplyPoint(new Vector3(1, 0, 5));
		Vector4 clip = cam.projectionMatrix * new Vector4(v.x, v.y, v.z, 1);
		Assert.Equal(-1f, clip.z / clip.w, 3);
	}

	[Fact]
	public void J33_CoinsStarsMenuButtonsTipsLanguage()
	{
		string o = ScenePlayer.Run("""
			set Stat.BackTimer=0
			set Stat.AP1=0
			call PlayerPrefs.SetFloat CoinsTotal 100
			call PlayerPrefs.SetInt LevelScore_2 70
			scene M
			object Menu
			add Menu Stat BackAndExit=true
			add Menu ChoiseLang
			add Menu CoinsHandler Ramka=tex:Frame CoinPic=tex:Coin "CantBuyUpgradeText=No coins|Нет монет"
			object En
			add En UniButton ButtonName=English AppearIfMenuStatus=-9999 MenuStatusIfPressed=-9997 ButtonWidth=0.3 ButtonHigh=0.1
			object Play
			add Play UniButton ButtonName=Play AppearIfMenuStatus=0 MenuStatusIfPressed=3 AdditionalParameter=7 ButtonWidth=0.3 ButtonHigh=0.1 InsertButtonWidth=0.35
			object Tip
			add Tip UniTip TipText=Hint TipWidth=0.4 TipHigh=0.05 InsertTipHigh=0.8
			object S2
			object S3
			object Stars
			add Stars Stars ShowOnQuest=2 PoitsForStars=50,70,90 a=@S2|@S2|@S3
			end
			load M
			frames 6
			print Stat.MenState
			print S3
			click English
			frames 100
			gui
			click Hint
			frames 2
			click Play
			frames 1
			print Stat.AP1
			call CoinsHandler.GiveCoin 50
			call CoinsHandler.TakeCoin 500
			call CoinsHandler.BuyItem 3 40
			call CoinsHandler.BuyItem 3 1000
			print UMMessageLine.textStreeng
			call CoinsHandler.SellItem 3
			call CoinsHandler.GiveAltCoin 5
			set CoinsHandler.CurScore=85
			call CoinsHandler.EndLevel 2
			set CoinsHandler.CurScore=60
			call CoinsHandler.EndLevel 2
			frames 1
			call CoinsHandler.UpgradeScr Up 200 tex:P null 5 Buy Short
			gui
			click 1440 907
			call CoinsHandler.UpgradeScr Up 50 tex:P null 5 Buy Short
			load M
			frames 1
			print CoinsHandler.CoinsTotal
			print CoinsHandler.Item
			print CoinsHandler.LevelScore[2]
			print Stat.MenState
			set Stat.MenState=3
			key Escape
			frames 11
			print Stat.MenState
			key Escape
			frames 1
			""");
		Assert.Contains("Stat.MenState = -9999", o);
		Assert.Contains("S3 = (0.0, 0.0, 0.0) inactive", o);
		Assert.Contains("label \"100\" 1478,54 384x96", o);
		Assert.Contains("button \"Hint\" 0,864 768x96", o);
		Assert.Contains("button \"Play\" 500,0 576x108", o);
		Assert.Contains("Stat.AP1 = 7", o);
		Assert.Contains("UMMessageLine.textStreeng = No coins", o);
		Assert.Contains("label \"Short\" 1152,864", o);
		Assert.Contains("CoinsHandler.CoinsTotal = 60", o);
		Assert.Contains("CoinsHandler.Item = 0|0|0|0|0|1|0|0|0|0", o);
		Assert.Contains("CoinsHandler.LevelScore[2] = 85", o);
		Assert.Contains("Stat.MenState = 0\nStat.MenState = 0", o);
		Assert.True(Engine.QuitRequested);
		Assert.Equal(5, CoinsHandler.AlterCoinsTotal);
		Assert.Equal(2, PlayerPrefs.GetInt("LangChosenSet"));
	}

	[Fact]
	public void J34_SoundsTurningWaterAndLOD()
	{
		string o = ScenePlayer.Run("""
			set Connector.PlaySound=0
			object S
			add S UMSounds GameSounds[7]=clip:Door MainMenMusic=clip:Theme
			frames 1
			print "Main Men Music.AudioSource.loop"
			set Connector.PlaySound=7
			object Sky
			object Clouds parent=Sky
			add Sky Sky
			object Fan
			add Fan Rot RotationSpeed=90
			object Sign
			add Sign TipSign
			object Water
			add Water Renderer
			add Water WaterMovement speed=1 waveScale=2
			object W0
			object W1 inactive
			object Ws
			add Ws ChangeWater waters=@W0|@W1
			object Player tag=Player
			object High pos=40,0,0
			object Low inactive
			object Tree
			add Tree SimpleLOD ThisObject=@High LODObject=@Low
			frames 50
			print Clouds.Transform.eulerAngles
			print Fan.Transform.eulerAngles
			print Sign.Transform.eulerAngles
			print Water.Renderer.material
			print High
			print Low
			key Space
			set Player.Transform.position=20,0,0
			frames 1
			print W0
			print W1
			print High
			""");
		Assert.Contains("[log] Audio: plays Theme\nMain Men Music.AudioSource.loop = true\n[log] Audio: plays Door", o);
		Assert.Equal(2, o.Split("plays Door").Length);
		Assert.Equal(0, Connector.PlaySound);
		Assert.Contains("Clouds.Transform.eulerAngles = (0.0, 0.0, 0.5)", o);
		Assert.Contains("Fan.Transform.eulerAngles = (0.0, 0.0, 90.0)", o);
		Assert.Contains("Sign.Transform.eulerAngles = (0.0, 30.0, 0.0)", o);
		Assert.Contains("_MainTex (0.2, 0.2), _BumpMap (0.2, 0.2), scale (2.0, 2.0)", o);
		Assert.Contains("High = (40.0, 0.0, 0.0) inactive\nLow = (0.0, 0.0, 0.0) active", o);
		Assert.Contains("W0 = (0.0, 0.0, 0.0) inactive\nW1 = (0.0, 0.0, 0.0) active\nHigh = (40.0, 0.0, 0.0) active", o);
	}

	// The bands: |dx| under 74 px (|dy| under 42 px) is 0, to 240 px (135 px) is 1, beyond is 2;
	// right of the centre is negative, below is positive; touches off the base change nothing.
	[Fact]
	public void J31_JoystickBands()
	{
		string o = ScenePlayer.Run(Clear + "\n" + """
			object L
			add L CustomJoystick
			touch 320 270
			frames 1
			print Connector.JoyInputX
			touch 370 210
			frames 1
			print Connector.JoyInputX
			print Connector.JoyInputY
			touch 20 120
			frames 1
			touch 1000 270
			frames 1
			print Connector.JoyInputX
			print Connector.JoyInputY
			""");
		Assert.Contains("X = 0\nConnector.JoyInputX = -1\nConnector.JoyInputY = 1\nConnector.JoyInputX = 2\nConnector.JoyInputY = 2", o);
	}

	// UniButton shows at, above or below its state by its flags; Escape leaves states below -1 alone.
	[Fact]
	public void J33_ButtonRangesAndEscapeIgnoredBelowMinusOne()
	{
		string o = ScenePlayer.Run("""
			set Stat.BackTimer=0
			object M
			add M Stat BackAndExit=true
			object A
			add A UniButton ButtonName=More AppearIfMenuStatus=3 DoNotDisappearIfMore=true ButtonWidth=0.1 ButtonHigh=0.1
			object B
			add B UniButton ButtonName=Less AppearIfMenuStatus=3 DoNotDisappearIfLess=true ButtonWidth=0.1 ButtonHigh=0.1
			object C
			add C UniButton ButtonName=Always DoNotDisappearIfMore=true DoNotDisappearIfLess=true ButtonWidth=0.1 ButtonHigh=0.1
			set Stat.MenState=5
			frames 7
			gui
			set Stat.MenState=-9999
			key Escape
			frames 1
			print Stat.MenState
			gui
			""");
		Assert.Contains("button \"More\"", o);
		Assert.Equal(2, o.Split("\"Less\"").Length);
		Assert.Equal(3, o.Split("\"Always\"").Length);
		Assert.Contains("Stat.MenState = -9999", o);
		Assert.False(Engine.QuitRequested);
	}
}
