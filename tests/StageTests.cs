using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StageTests
{
	// A finger held on the button for the given frames.
	static void Hold(GUIElement b, int frames)
	{
		for (int i = 0; i < frames; i++) Scene.Touch(Scene.At(b), TouchPhase.Stationary);
	}

	static void Keys(int frames, params string[] keys)
	{
		Input.SetKeys(keys);
		for (int i = 0; i < frames; i++) Engine.Frame();
	}

	// The clip the named sound bank played last.
	static string Played(string bank)
	{
		List<AudioClip> p = GameObject.Find(bank).audio.played;
		return p.Count == 0 ? null : p[p.Count - 1].name;
	}

	static touchPlayer Stage()
	{
		Scene.New();
		Scene.Sounds();
		touchPlayer wd = Scene.Player();
		Engine.Frame();
		return wd;
	}

	[Fact]
	public void PadRunsBothWaysAndCrouchRunsSlowly()
	{
		touchPlayer wd = Stage();
		AudioSource music = GameObject.Find("AMmanager").audio;
		Scene.Touch(Scene.At(wd.RightBtn), TouchPhase.Began);
		Assert.True(music.isPlaying);
		Assert.Equal("Move", music.clip.name);
		Hold(wd.RightBtn, 31);
		Assert.Equal(0.6f, wd.transform.position.x, 2);
		Assert.Equal(1f, wd.transform.forward.x, 3);
		Assert.Equal("run", wd.animation.playing);
		Scene.Touch(Scene.At(wd.RightBtn), TouchPhase.Ended);
		Assert.Equal(0, wd.runState);
		Assert.False(music.isPlaying);

		Hold(wd.LeftBtn, 31);
		Assert.Equal(1, wd.runState);
		Assert.Equal(0.02f, wd.transform.position.x, 2);
		Assert.Equal(-1f, wd.transform.forward.x, 3);
		Scene.Touch(Scene.At(wd.LeftBtn), TouchPhase.Ended);

		Scene.Touch(Scene.At(wd.DownBtn), TouchPhase.Began);
		Assert.Equal(1, wd.upDownState);
		Assert.Equal("sit", wd.animation.playing);
		float x = wd.transform.position.x;
		for (int i = 0; i < 60; i++)
		{
			Input.SetTouches(new Touch(Scene.At(wd.DownBtn), TouchPhase.Stationary), new Touch(Scene.At(wd.RightBtn), TouchPhase.Stationary));
			Engine.Frame();
		}
		Assert.Equal("sRun", wd.animation.playing);
		Assert.Equal(0.35f, wd.transform.position.x - x, 1);
		Scene.Touch(Scene.At(wd.DownBtn), TouchPhase.Ended);
		Assert.Equal(0, wd.upDownState);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void PlayerPushesBoxSlowlyAndStopsAtWallUntilTurningAway()
	{
		touchPlayer wd = Stage();
		GameObject box = Scene.Obj("Box", 0.5f, 0, "box");
		Scene.Collide(wd.gameObject, box);
		Hold(wd.RightBtn, 2);
		Scene.Collide(wd.gameObject, box, "OnCollisionStay");
		Assert.Equal("push", wd.animation.playing);
		Assert.Equal(-0.3f / 60, box.transform.position.y, 4);
		float x = wd.transform.position.x;
		Hold(wd.RightBtn, 60);
		Assert.Equal(0.4f, wd.transform.position.x - x, 2);
		Assert.Equal("push", wd.animation.playing);
		Scene.Collide(wd.gameObject, box, "OnCollisionExit");

		GameObject wall = Scene.Obj("Wall", 1, 0, "wall");
		Scene.Collide(wd.gameObject, wall);
		x = wd.transform.position.x;
		Hold(wd.RightBtn, 30);
		Assert.Equal(x, wd.transform.position.x);
		Hold(wd.LeftBtn, 1);
		Scene.Collide(wd.gameObject, wall, "OnCollisionStay");
		Hold(wd.LeftBtn, 30);
		Assert.True(wd.transform.position.x < x - 0.5f);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void KeysMirrorThePadAndJumpButton()
	{
		touchPlayer wd = Stage();
		Keys(31, "right");
		Assert.Equal("Move", GameObject.Find("AMmanager").audio.clip.name);
		Assert.Equal(0.6f, wd.transform.position.x, 2);
		Keys(31, "left");
		Assert.Equal(1, wd.runState);
		Assert.Equal(0.02f, wd.transform.position.x, 2);
		Keys(1);
		Assert.Equal(0, wd.runState);
		Assert.False(GameObject.Find("AMmanager").audio.isPlaying);

		Keys(1, "space");
		Assert.Equal(1, wd.jumpCount);
		Assert.Equal(2.8f, wd.rigidbody.velocity.y, 3);
		Assert.Equal("Jump", Played("AMmanager"));
		Keys(1);
		Keys(1, "space");
		Assert.Equal(2, wd.jumpCount);
		Assert.Equal("djump", wd.animation.playing);
		Keys(1);
		Keys(1, "space");
		Assert.Equal(2, wd.jumpCount);
		Scene.Collide(wd.gameObject, Scene.Obj("Ground", 0, -1, "ground"));
		Assert.Equal(0, wd.jumpCount);

		Keys(1, "q");
		Assert.Equal(1, wd.upDownState);
		Assert.Equal("sit", wd.animation.playing);
		Keys(1);
		Assert.Equal(0, wd.upDownState);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void GravityIsNineThenSixAfterGravityDelayAndHoldFreezesTheButtons()
	{
		touchPlayer wd = Stage();
		Scene.Add<GravityDelay>("GravityDelay");
		Engine.Run(0.9f);
		Assert.Equal(-9f, Physics.gravity.y);
		Engine.Run(0.2f);
		Assert.Equal(-6f, Physics.gravity.y);

		touchPlayer.hold = false;
		Scene.Tap(wd.JumpBtn);
		Scene.Tap(wd.DownBtn);
		Assert.Equal(0, wd.jumpCount);
		Assert.Equal(0, wd.upDownState);
		Assert.Equal(0f, wd.rigidbody.velocity.y);
		Assert.Empty(Engine.errors);
	}
}
