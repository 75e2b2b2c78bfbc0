/*
 * Checks that a first start with no save reports a mobile platform with local saves and asks for
 * level 1, which loads after a short wait.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class LoginTests
	{
		[Fact]
		public void PhoneStartsWithLocalSavesAndAsksForTheWorldMap()
		{
			Play play = new Play();
			Assert.Contains("LoadLevel 1", play.Log);
			Assert.True(c.Platform_IsMobile());
			Assert.True(c.Platform_IsSaveTypeLocal());
			Assert.Equal(1, c.savetype_i);
			// The stub applies a requested level only at the end of a frame, so level 1 shows as
			// loaded only after this wait.
			play.Run("wait 0.1");
			Assert.Equal(1, Application.loadedLevel);
		}
	}
}
