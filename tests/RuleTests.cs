/*
 * Pins the edges that the job tests rely on: exp thresholds, resume cost, the heal cap, attack
 * reach, respawn and pickup timings, ad frequency and the periodic menu buttons. Each test opens a
 * level and steps time.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and edges that the jobs rest on.</summary>
public class RuleTests : Play {
	/// <summary>
	/// Exp equal to a threshold stays at the lower level, and one more moves up: 400 is level 1 and
	/// 401 is level 2. The loop checks that the table rises strictly.
	/// </summary>
	[Theory]
	[InlineData(400, 1)]
	[InlineData(401, 2)]
	[InlineData(41180, 16)]
	[InlineData(41181, 17)]
	[InlineData(37915093, 53)]
	public void Level_comes_from_the_exp_table(int exp, int level) {
		Open(1, exp: exp);
		Do("wait 0.1");
		Assert.Equal(level, Get<Game>("Game").level);
		for (int i = 1; i < Game._exp.Length; i++) Assert.True(Game._exp[i] > Game._exp[i - 1], "threshold " + i);
	}

	[Fact]
	public void Resume_at_level_one_costs_no_exp() {
		// At level 1, resume takes no exp, unlike the 40 it takes at level 2.
		Open(1, exp: 300);
		Do("call Game resumeButton");
		Assert.Equal(300, PlayerPrefs.GetInt("currentExp"));
	}

	[Fact]
	public void Heal_stops_at_the_maximum() {
		// Starting at 400, the pickup stops at 410, not 430 or more.
		Open(1, hp: 400);
		Do("touch 0 1", "wait 1.5");
		Assert.Equal(410, Get<PlayerHealth>("Player").health);
	}

	[Fact]
	public void Attack_reaches_city_objects_at_1_5_and_with_a_target_at_2() {
		Open(1);
		// With the lion far off, a bench at 2.2 stays whole. With the lion at 3, the bench breaks,
		// and a bench at 1.8 breaks with no target.
		Put("Lion", 10, 0, 0);
		Put("Bench", 2.2f, 0, 0);
		Do("wait 1.1", "call Game PlayerAtack true", "wait 0.1");
		Assert.False(At("Bench/Broken").activeSelf);
		Put("Lion", 3, 0, 0);
		Do("wait 1", "call Game PlayerAtack true", "wait 0.1");
		Assert.True(At("Bench/Broken").activeSelf);
		Open(1);
		Put("Lion", 10, 0, 0);
		Put("Bench", 1.8f, 0, 0);
		Do("wait 1.1", "call Game PlayerAtack true");
		Assert.True(At("Bench/Broken").activeSelf);
	}

	[Fact]
	public void City_object_comes_back_after_6_to_15_seconds() {
		Open(1);
		// The bench is still broken 5.9 s after the swing and whole again 15.1 s after it.
		Do("wait 1.1", "call Game PlayerAtack true", "wait 5.9");
		Assert.True(At("Bench/Broken").activeSelf);
		Do("wait 9.2");
		Assert.False(At("Bench/Broken").activeSelf);
	}

	[Fact]
	public void Pickup_goes_when_far_or_still_floating_after_ten_seconds() {
		// An untouched pickup outlasts 10.2 s. One lifted to y 1 goes just after 10 s, and one at
		// z 230 goes at once.
		Open(1);
		Do("wait 10.2");
		Assert.NotNull(At("HealthPickup"));
		Open(1);
		Put("HealthPickup", 0, 1, 6);
		Do("wait 9.9");
		Assert.NotNull(At("HealthPickup"));
		Do("wait 0.2");
		Assert.Null(At("HealthPickup"));
		Open(1);
		Put("HealthPickup", 0, 0, 230);
		Do("wait 0.1");
		Assert.Null(At("HealthPickup"));
	}

	[Fact]
	public void Every_second_panel_shows_an_ad() {
		Open(1);
		// The first panel shows no ad, and the second, the finish page, shows one within 31 s.
		Do("call Game _missionLevelPanel true 1 Lion 1", "wait 2");
		Assert.Equal(0, Count("StartApp: showAd"));
		Do("call Game FinishPage true", "wait 31");
		Assert.Equal(1, Count("StartApp: showAd"));
	}

	[Fact]
	public void Periodic_menu_buttons_show_after_65_seconds_for_15() {
		PlayerPrefs.SetInt("voteClick", 0);
		Open(0);
		// Switching to periodic and rerunning Awake hides the buttons until 65 s, then shows them
		// for 15 s.
		Get<ExtendedButtonControls>("ExtendedButtons").ButtonsType = ExtendedButtonControls.ExtendedButtonType.PeriodicShow;
		Do("call ExtendedButtons Awake");
		Assert.False(At("BtnMoreGames").activeSelf);
		Do("wait 64.9");
		Assert.False(At("BtnMoreGames").activeSelf);
		Do("wait 0.2");
		Assert.True(At("BtnMoreGames").activeSelf && At("BtnVoteFor").activeSelf);
		Assert.Contains("sound notification", Printed);
		Do("wait 15");
		Assert.False(At("BtnMoreGames").activeSelf);
	}
}
