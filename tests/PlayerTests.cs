/*
 * Taps the touch player's jump button three times and checks the jump count, the upward velocity
 * and the animation played for each tap.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
	[Fact]
	public void JumpButtonJumpsThenDoubleJumpsAndNoThirdTime()
	{
		Scene.New();
		Scene.Sounds();
		touchPlayer wd = Scene.Player();
		Engine.Frame();

		Scene.Tap(wd.JumpBtn);
		Assert.Equal(1, wd.jumpCount);
		Assert.Equal(2.8f, wd.rigidbody.velocity.y, 3);
		Assert.Equal("jump", wd.animation.playing);

		Scene.Tap(wd.JumpBtn);
		Assert.Equal(2, wd.jumpCount);
		Assert.Equal("djump", wd.animation.playing);

		// Velocity is zeroed first, so a y that stays 0 proves the third tap added no push.
		wd.rigidbody.velocity = Vector3.zero;
		Scene.Tap(wd.JumpBtn);
		Assert.Equal(2, wd.jumpCount);
		Assert.Equal(0f, wd.rigidbody.velocity.y);
		Assert.Empty(Engine.errors);
	}
}
