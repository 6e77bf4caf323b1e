/*
 * Drives input scenes through ScenePlayer.Run with touch, hold, key, accel and button commands,
 * then checks positions, angles, axes and drawn textures. Each script starts with Clear, because
 * pause flags and joystick axes are statics that an earlier run may have left set. Screen
 * positions are pixels of the 1920 by 1080 stub screen.
 */
using UnityEngine;
using Xunit;

/// <summary>Controls and cameras.</summary>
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
	public void JoysticksMoveTurnAndPushButtonsArrowsAndBallRoll()
	{
		// A touch at 270,470 on the left stick gives JoyInputY -2 and walks the player to z 5.9,
		// pushing the crate at 2 units a second. Ending it and touching 1714,270 on the right
		// stick sets RX to -1 and turns the player 18.9 degrees. The button reads true for one
		// frame only, and a tilt of 0,-1,0 rolls the ball along x.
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

	// Normal (0), Fast (1) and Slow (2) walk at x1, x1.25 and x0.75 of 3 units a second.
	[Fact]
	public void CursorSpeedNormalFastSlow()
	{
		// Normal walks 2.4 units, 0.8 s at 3 units a second; multiplying by 1.25 and 0.75 gives
		// 3.0 and 1.8.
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
	public void CamerasFollowGlideAndClip()
	{
		// SideCam starts at 15,15,-1 pitched 43 degrees. The first button touch parents it to
		// Player, and a second touch 65 frames later frees it. The menu camera glides toward SpotB
		// at x 10 and reaches 7.4. F2 follows T's x and y only, while F takes T's position and,
		// with faceForward, its forward of 1,0,0.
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
		// Point 1,0,5 has y 0 and lies on Water's plane. Through the view and projection matrices
		// its z over w is -1, the near end of clip space, so ObliqueNear has made that plane the
		// near plane.
		Vector3 v = cam.worldToCameraMatrix.MultiplyPoint(new Vector3(1, 0, 5));
		Vector4 clip = cam.projectionMatrix * new Vector4(v.x, v.y, v.z, 1);
		Assert.Equal(-1f, clip.z / clip.w, 3);
		// In the behind view a cannon's camera takes the cannon's turn.
		o = ScenePlayer.Run(Clear + "\nset SideCam.FromBehind=true\nobject Player tag=Player\nobject Gun rot=0,90,0\nobject Side\nadd Side SideCam Cannon=@Gun\nframes 1\nprint Side.Transform.forward\n");
		// Gun, turned 90 degrees about y, faces along x, and the behind-view camera takes that
		// forward.
		Assert.Contains("Side.Transform.forward = (1.0, 0.0, 0.0)", o);
	}

	// The bands: |dx| under 74 px (|dy| under 42 px) is 0, to 240 px (135 px) is 1, beyond is 2;
	// right of the centre is negative, below is positive; touches off the base change nothing.
	[Fact]
	public void JoystickBands()
	{
		// 320,270 falls in the dead band. 370,210 falls in band 1, right of the centre and below
		// it, giving X -1 and Y 1. 20,120 lies beyond band 1 on the left and below, giving 2 and
		// 2. 1000,270 is off the base and leaves both axes unchanged.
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
		// The expected text begins mid-name, so its first line matches Connector.JoyInputX = 0.
		Assert.Contains("X = 0\nConnector.JoyInputX = -1\nConnector.JoyInputY = 1\nConnector.JoyInputX = 2\nConnector.JoyInputY = 2", o);
	}
}
