/*
 * Builds one scene with sound, rotating sky and fan, a sign, moving water, switchable waters and a
 * distance LOD, runs 50 frames, then checks the printed values and the audio log.
 */
using Xunit;

/// <summary>Sound and scenery.</summary>
public class SceneryTests
{
	[Fact]
	public void SoundsTurningWaterAndLOD()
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
		// Splitting on "plays Door" gives exactly two parts, so the door clip plays once, and
		// PlaySound reads 0 again after it has played.
		Assert.Equal(2, o.Split("plays Door").Length);
		Assert.Equal(0, Connector.PlaySound);
		Assert.Contains("Clouds.Transform.eulerAngles = (0.0, 0.0, 0.5)", o);
		Assert.Contains("Fan.Transform.eulerAngles = (0.0, 0.0, 90.0)", o);
		Assert.Contains("Sign.Transform.eulerAngles = (0.0, 30.0, 0.0)", o);
		Assert.Contains("_MainTex (0.2, 0.2), _BumpMap (0.2, 0.2), scale (2.0, 2.0)", o);
		// With the player at the origin, High at x=40 is hidden and Low shown; once the player
		// moves to x=20, High is active again.
		Assert.Contains("High = (40.0, 0.0, 0.0) inactive\nLow = (0.0, 0.0, 0.0) active", o);
		Assert.Contains("W0 = (0.0, 0.0, 0.0) inactive\nW1 = (0.0, 0.0, 0.0) active\nHigh = (40.0, 0.0, 0.0) active", o);
	}
}
