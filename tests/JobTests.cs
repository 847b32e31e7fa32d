/*
 * Drives whole levels through typed commands and checks each game job by what the scripts leave
 * behind: scene objects, component fields, saved prefs, time scale and printed output. Every test
 * opens level 0 or 1 through the base class, which seeds saved exp and health. Waits step time, so
 * each timing in an assert is the sum of the waits before it. Counts of printed lines are totals
 * since the test began.
 */
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of JOBS.md, through the start's levels and commands.</summary>
public class JobTests : Play {
	[Fact]
	public void Splash_pauses_play_for_six_unscaled_seconds_and_stays_hidden_back_in_the_menu() {
		// Level 0 opens on the splash with game time and audio stopped, and the logo child starts
		// hidden.
		Open(0);
		Assert.True(At("PnlSplash").activeSelf);
		Assert.False(At("PnlSplash/Logo").activeSelf);
		Assert.Equal("splash", Get<Image>("PnlSplash").sprite.name);
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		// The splash is still up at 5.9 s and gone at 6.1 s, so it lasts six seconds even with
		// timeScale at 0. Play then resumes.
		Do("wait 5.9");
		Assert.True(At("PnlSplash").activeSelf);
		Do("wait 0.2");
		Assert.False(At("PnlSplash").activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		// Coming back from level 1 through the menu button must not bring the splash back or stop
		// time again.
		Do("load 1", "call Game MenuButton");
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(At("PnlSplash").activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Menu_buttons_renew_the_count_show_an_ad_and_vote_once() {
		// voteClick 0 lets the vote button show, and goldCount 5 is the base the reward is
		// measured from.
		PlayerPrefs.SetInt("voteClick", 0);
		PlayerPrefs.SetInt("goldCount", 5);
		Open(0);
		Assert.True(At("BtnMoreGames").activeSelf && At("BtnVoteFor").activeSelf && At("BtnNotificationCount").activeSelf);
		// Clearing the text first proves that the 40 s refresh writes a new value, either 1 or 2.
		Get<Text>("BtnNotificationCount/Text").text = "";
		Do("wait 40.1");
		Assert.Contains(Get<Text>("BtnNotificationCount/Text").text, new[] { "1", "2" });
		Assert.Contains("sound notification", Printed);
		Do("call ExtendedButtons btnMoreGames", "wait 0.1");
		Assert.Equal(1, Count("StartApp: showAd"));
		// Two votes leave gold at 20005, so only the first adds 20000. The loading panel is hidden
		// afterwards.
		Do("call PnlLoading SetActive true", "call ExtendedButtons btnVoteGame", "call ExtendedButtons btnVoteGame");
		Assert.Equal(20005, PlayerPrefs.GetInt("goldCount"));
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.callavik.bearsimulation", Printed);
		Assert.False(At("PnlLoading").activeSelf);
		// Ads unavailable hides the count button, and available for the named zone shows it again.
		Do("call ExtendedButtons OnAdAvailabilityChange false zone");
		Assert.False(At("BtnNotificationCount").activeSelf);
		Do("call ExtendedButtons OnAdAvailabilityChange true YOUR_ADCOLONY_ZONE_ID");
		Assert.True(At("BtnNotificationCount").activeSelf);
		// After a vote, the vote button stays hidden when the menu reloads.
		Do("load 0");
		Assert.False(At("BtnVoteFor").activeSelf);
	}

	[Fact]
	public void Ads_in_play_come_50_seconds_in_then_every_120() {
		Open(1);
		// Ad counts are totals: none at 49.9 s, one at 50.2 s, still one at 169.7 s and two at
		// 170.7 s. This brackets a first ad at 50 s and the next 120 s later.
		Do("wait 49.9");
		Assert.Equal(0, Count("StartApp: showAd"));
		Do("wait 0.3");
		Assert.Equal(1, Count("StartApp: showAd"));
		Do("wait 119.5");
		Assert.Equal(1, Count("StartApp: showAd"));
		Do("wait 1");
		Assert.Equal(2, Count("StartApp: showAd"));
	}

	[Fact]
	public void Joystick_turns_and_moves_the_animal_with_its_clips_steps_run_and_jump() {
		Open(1);
		Animation clips = Get<Animation>("Player/Model");
		// A sideways touch turns the animal to 90 degrees and plays the walk clip and step sound.
		Do("touch 1 0", "wait 1");
		Assert.Equal(90, At("Player").transform.localEulerAngles.y, 0.5);
		Assert.True(clips.IsPlaying("walk"));
		Assert.StartsWith("walk", Get<AudioSource>("Player").clip.name);
		// Facing +x, a forward second reaches x 5 and a backward second returns only 1.5, to 3.5.
		// A walking second then adds 2.5, to 6, which matches the speed read back below.
		Do("touch 0 1", "wait 1");
		Assert.Equal(5, At("Player").transform.position.x, 0.1);
		Do("touch 0 -1", "wait 1");
		Assert.Equal(3.5, At("Player").transform.position.x, 0.1);
		Do("call Game PlayerRun false", "touch 0 1", "wait 1");
		Assert.Equal(6, At("Player").transform.position.x, 0.1);
		// Turning run on with a diagonal touch switches both the clip and the sound to run.
		Do("call Game PlayerRun true", "touch 1 1", "wait 0.5");
		Assert.True(clips.IsPlaying("run"));
		Assert.StartsWith("run", Get<AudioSource>("Player").clip.name);
		// Each toggle flips the button text: the first sets Walking with speed 2.5, and the second
		// goes back to Run.
		Do("call Player isRunButton Controls/RunText");
		Assert.Equal("Walking", Get<Text>("Controls/RunText").text);
		Assert.Equal(2.5f, Get<PlayerControls>("Player").speed);
		Do("call Player isRunButton Controls/RunText");
		Assert.Equal("Run", Get<Text>("Controls/RunText").text);
		// Centring the stick first isolates the jump. The animal rises above 1 within 0.3 s, then
		// lands grounded at y 0 and idle within 3 s.
		Do("touch 0 0", "call Game PlayerJump true", "wait 0.3");
		Assert.True(At("Player").transform.position.y > 1);
		Assert.True(Get<PlayerControls>("Player").isJump);
		Do("call Game PlayerJump false", "wait 3");
		Assert.Equal(0, At("Player").transform.position.y);
		Assert.True(Get<CharacterController>("Player").isGrounded);
		Assert.StartsWith("idle", clips.playing.name);
	}

	[Fact]
	public void Attack_hits_the_target_in_range_at_most_once_a_second_and_breaks_city_objects() {
		// At 1700 exp a swing hits the nearby lion. The 1.1 s wait keeps the first swing clear of
		// the one-second gap that the test checks later.
		Open(1, exp: 1700);
		otherAnimalHealth lion = Get<otherAnimalHealth>("Lion");
		Do("wait 1.1", "call Game PlayerAtack true", "wait 0.1");
		// The lion starts at 100, so its loss must lie between 5 and 29 (15 + 5 * 3 - 1). The same
		// swing breaks the bench and shows its broken child.
		Assert.InRange(100 - lion.health, 5, 15 + 5 * 3 - 1);
		Assert.StartsWith("attack", Get<Animation>("Player/Model").playing.name);
		Assert.Contains("sound swap", Printed);
		Assert.True(At("Bench/Broken").activeSelf);
		int health = lion.health;
		// A swing 0.6 s after the first does nothing, and one 1.2 s after it hits again.
		Do("call Game PlayerAtack true", "wait 0.5");
		Assert.Equal(health, lion.health);
		Do("wait 0.5", "call Game PlayerAtack true", "wait 0.1");
		Assert.True(lion.health < health);
	}

	[Fact]
	public void Second_attack_warns_below_level_ten_and_hits_from_it_once_every_four_seconds() {
		// At exp 1, below level ten, the second attack only opens a warning, which closeTxt hides.
		Open(1);
		Do("wait 0.1", "call Game playerAtack2");
		Assert.True(At("Image_player").activeSelf);
		Do("call Image_player closeTxt");
		Assert.False(At("Image_player").activeSelf);
		// At 9042 exp the lion loses 5 to 9 from 100. A retry 0.1 s after that hit does nothing
		// even once 3.8 s have passed, and one 4.1 s after the hit lands.
		Open(1, exp: 9042);
		otherAnimalHealth lion = Get<otherAnimalHealth>("Lion");
		Do("wait 0.1", "call Game playerAtack2", "wait 0.1");
		Assert.InRange(100 - lion.health, 5, 9);
		int health = lion.health;
		Do("call Game playerAtack2", "wait 3.7");
		Assert.Equal(health, lion.health);
		Do("wait 0.3", "call Game playerAtack2", "wait 0.1");
		Assert.True(lion.health < health);
	}

	[Fact]
	public void Target_panel_shows_the_nearest_animal_or_human_in_three_bands() {
		// The nearby lion fills the panel with its name, picture, hp and slider, and it shows its
		// ring and sets the cheating flag.
		Open(1);
		Do("wait 0.1");
		Assert.True(At("TargetPanel").activeSelf);
		Assert.True(At("Lion/Ring").activeSelf);
		Assert.True(Get<AnimationControl>("Player/Model").isCheeting);
		Assert.Equal("Lion", Get<Text>("TargetPanel/Name").text);
		Assert.Equal("lion", Get<Image>("TargetPanel/Picture").sprite.name);
		Assert.Equal("bear", Get<Image>("PlayerPicture").sprite.name);
		Assert.Equal("100", Get<Text>("TargetPanel/HP").text);
		Assert.Equal(100, Get<Slider>("TargetPanel/Health").value);
		// At 7.5 nothing shows and the flag clears. At 5 the panel shows without the ring, and
		// entering that band plays the lion sound once.
		Put("Lion", 7.5f, 0, 0);
		Do("wait 0.1");
		Assert.False(At("TargetPanel").activeSelf);
		Assert.False(Get<AnimationControl>("Player/Model").isCheeting);
		Put("Lion", 5, 0, 0);
		Do("wait 0.5");
		Assert.True(At("TargetPanel").activeSelf);
		Assert.False(At("Lion/Ring").activeSelf);
		Assert.Equal(1, Count("sound lion"));
		// Negative health is shown as 0.
		Get<otherAnimalHealth>("Lion").health = -3;
		Do("wait 0.1");
		Assert.Equal("0", Get<Text>("TargetPanel/HP").text);
		// With the lion sent to 10, the woman 5 units behind becomes the target, with her own
		// sound, name, picture and 100 hp.
		Put("Lion", 10, 0, 0);
		Do("wait 0.1");
		Put("Woman", 0, 0, -5);
		Do("wait 0.1");
		Assert.Contains("sound woman", Printed);
		Assert.Equal("Woman", Get<Text>("TargetPanel/Name").text);
		Assert.Equal("woman", Get<Image>("TargetPanel/Picture").sprite.name);
		Assert.Equal("100", Get<Text>("TargetPanel/HP").text);
	}

	[Fact]
	public void Killing_a_target_gives_exp_and_a_level_up_refills_health_and_grows_the_animal() {
		// A 100 exp kill takes 350 to 450, past the 400 threshold, so the level becomes 2. Scale
		// grows from 0.525 to 0.55 and health rises from 300 to 415.
		Open(1, exp: 350, hp: 300);
		Assert.Equal(0.525f, At("Player").transform.localScale.x, 3);
		Get<otherAnimalHealth>("Lion").health = 5;
		Do("wait 1.1", "call Game PlayerAtack true", "wait 0.1");
		Assert.Equal(450, PlayerPrefs.GetInt("currentExp"));
		Assert.Equal("+100 Exp", Get<TextMesh>("Player/expText/expText").text);
		Assert.True(Get<Animation>("Player/expText").IsPlaying("expAnimation"));
		Assert.Equal(2, Get<Game>("Game").level);
		Assert.Equal("2", Get<Text>("Level/Level/Text").text);
		Assert.Equal("% 25", Get<Text>("levelSlider/Text").text);
		Assert.True(At("LevelUpEffect").activeSelf);
		Assert.True(Get<AudioSource>("Player/levelSound").isPlaying);
		Assert.Equal(415, Get<PlayerHealth>("Player").health);
		Assert.Equal(0.55f, At("Player").transform.localScale.x, 3);
		Do("wait 4");
		Assert.True(At("LevelPanel").activeSelf);
		Assert.Equal("Congratulations to new levels !", Get<Text>("LevelPanel/Header").text);
		// Hitting the dead lion again adds nothing, while killing the woman adds another 100.
		Do("call Game PlayerAtack true", "wait 0.1");
		Assert.Equal(450, PlayerPrefs.GetInt("currentExp"));
		Put("Woman", 0, 0, -2);
		Get<humanHealth>("Woman").health = 5;
		Do("wait 1", "call Game PlayerAtack true", "wait 0.1");
		Assert.Equal(550, PlayerPrefs.GetInt("currentExp"));
	}

	[Fact]
	public void Damage_kills_the_animal_and_resume_brings_it_back_at_a_cost() {
		// 450 exp is level 2. 50 damage from the seeded 405 leaves 355 in prefs and on screen,
		// spawns blood and plays a hit clip.
		Open(1, exp: 450);
		Do("wait 0.1", "call Player PlayerDamage 50", "wait 0.1");
		Assert.Equal("-50", Get<TextMesh>("Player/damageText").text);
		Assert.True(Get<Animation>("Player/damageText").IsPlaying("damageAnimation"));
		Assert.Equal(355, PlayerPrefs.GetInt("hp"));
		Assert.Equal("355", Get<Text>("Level/Level_hp/Text").text);
		Assert.NotNull(At("Blood(Clone)"));
		Assert.StartsWith("hit", Get<Animation>("Player/Model").playing.name);
		// 400 more damage shows 0 and plays death. The finish panel is hidden at 5.9 s and up at
		// 6.1 s, with the controls hidden, time at 0.05 and the radar off.
		Do("call Player PlayerDamage 400", "wait 1");
		Assert.Equal("0", Get<Text>("Level/Level_hp/Text").text);
		Assert.True(Get<Animation>("Player/Model").IsPlaying("death"));
		Do("wait 4.9");
		Assert.False(At("FinishPanel").activeSelf);
		Do("wait 0.2");
		Assert.True(At("FinishPanel").activeSelf);
		Assert.False(At("Controls").activeSelf);
		Assert.Equal(0.05f, Time.timeScale);
		Assert.False(Get<Radar>("Game").enabled);
		// Resume refills health to 415, takes 40 exp (450 to 410), places the animal at z 20 and
		// restores the radar and full time.
		Do("call Game FinishPage false", "wait 0.1");
		Assert.Equal(415, Get<PlayerHealth>("Player").health);
		Assert.Equal(410, PlayerPrefs.GetInt("currentExp"));
		Assert.Equal("-40 Exp Lose", Get<TextMesh>("Player/expText/expText").text);
		Assert.Equal(20, At("Player").transform.position.z);
		Assert.True(Get<Radar>("Game").enabled);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Get<PlayerControls>("Player").isDeath);
	}

	[Fact]
	public void Health_pickup_heals_the_animal_that_walks_into_it_and_goes() {
		Open(1, hp: 300);
		// Walking forward for 1.5 s from 300 hp reaches the pickup, which heals 30 to 49 and
		// removes itself.
		Do("touch 0 1", "wait 1.5");
		Assert.InRange(Get<PlayerHealth>("Player").health, 330, 349);
		Assert.Contains("sound health", Printed);
		Assert.Null(At("HealthPickup"));
	}

	[Fact]
	public void Pause_set_time_restart_menu_and_resume_buttons() {
		Open(1);
		// Pause hides the controls and drops time to 0.05, and unpausing reverses both.
		Do("wait 0.1", "call Game pauseMenu true");
		Assert.False(At("Controls").activeSelf);
		Assert.True(At("PausePanel").activeSelf);
		Assert.Equal(0.05f, Time.timeScale);
		Do("call Game pauseMenu false");
		Assert.True(At("Controls").activeSelf);
		Assert.False(At("PausePanel").activeSelf);
		Assert.Equal(1, Time.timeScale);
		Do("call Game setTime 0.5");
		Assert.Equal(0.5f, Time.timeScale);
		// 5 damage leaves 400, which the restart keeps while setting time back to 1. The resume
		// button then raises health to 410.
		Do("call Player PlayerDamage 5", "call Game RestartLevel", "wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(400, Get<PlayerHealth>("Player").health);
		Assert.Equal(1, Time.timeScale);
		Do("call Game resumeButton");
		Assert.Equal(410, Get<PlayerHealth>("Player").health);
		Do("call Game MenuButton");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void Mission_and_level_texts_fill_the_level_panel() {
		Open(1);
		// The call passes the mission flag, a count, a name and exp. With false, the same slots
		// build the level text: 3 as HP and 5 as damage, with the name unused.
		Do("call Game _missionLevelPanel true 5 Lion 100");
		Assert.True(At("LevelPanel").activeSelf);
		Assert.Equal("new mission !", Get<Text>("LevelPanel/Header").text);
		Assert.Equal("The new task.\n5 units to kill Lion\n +100 Exp", Get<Text>("LevelPanel/Desc").text);
		Do("call Game _missionLevelPanel false 3 aa 5");
		Assert.Equal("\n1. level + 3 HP\n+ 5Damage", Get<Text>("LevelPanel/Desc").text);
	}

	[Fact]
	public void Camera_plays_its_clips_from_the_second_and_resets() {
		Open(1);
		// The first switch plays the side clip and the third plays the front clip. Reset returns
		// the camera to (0, 0, -6).
		Do("wait 0.1", "call Game cameraChange_");
		Assert.True(Get<Animation>("Main Camera").IsPlaying("cameraSide"));
		Do("call Game cameraChange_", "call Game cameraChange_");
		Assert.True(Get<Animation>("Main Camera").IsPlaying("cameraFront"));
		Put("Main Camera", 4, 4, 4);
		Do("call Game cameraReset");
		Assert.Equal(new Vector3(0, 0, -6), At("Main Camera").transform.position);
	}

	[Fact]
	public void Store_texts_print_descriptions_and_number_rows() {
		Open(1);
		Do("add Store desc", "wait 0.02");
		// The private sentence array is read back by reflection so each printed description can be
		// checked against it.
		string[] sentences = (string[])typeof(desc).GetField("ust", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Get<desc>("Store"));
		// Splitting on the numbered header leaves 180 entries. Each first line holds exactly five
		// known sentences, and its first five bullet lines differ.
		string[] entries = Regex.Split(Printed, @"\d+\. Oyun Description: \n").Skip(1).ToArray();
		Assert.Equal(180, entries.Length);
		foreach (string entry in entries) {
			string[] lines = entry.Split('\n');
			Assert.Equal(5, sentences.Count(lines[0].Contains));
			Assert.Equal(5, lines.Where(l => l.StartsWith("- ")).Take(5).Distinct().Count());
		}
		Do("add Store generateArray", "wait 0.02");
		Assert.Contains("32. Dizi : {", Printed);
		// Each of the 32 rows has 20 numbers from 1 to 34, never 12 or 18. The first 7 are
		// distinct, and the other 13 repeat them.
		MatchCollection rows = Regex.Matches(Printed, @"\{([\d,]+)_\}");
		Assert.Equal(32, rows.Count);
		foreach (Match row in rows) {
			int[] numbers = row.Groups[1].Value.TrimEnd(',').Split(',').Select(int.Parse).ToArray();
			Assert.Equal(20, numbers.Length);
			Assert.Equal(7, numbers.Take(7).Distinct().Count());
			Assert.All(numbers, n => Assert.True(n >= 1 && n <= 34 && n != 12 && n != 18));
			Assert.All(numbers.Skip(7), n => Assert.Contains(n, numbers.Take(7)));
		}
	}

	[Fact]
	public void Small_parts_hide_fill_log_and_hold() {
		Open(0);
		// After the 6 s splash, the loading slider fills to 100 within 4.5 s and prints 0, 25, 50,
		// 75 and 100 on the way.
		Do("wait 6.1", "call PnlLoading SetActive true", "call PnlLoading StartSLider", "wait 4.5");
		Assert.Equal(100, Get<Slider>("PnlLoading/Slider").value);
		Assert.Contains("0\n25\n50\n75\n100\n", Printed.Replace("\r", ""));
		Open(1);
		Do("wait 0.1");
		Assert.False(At("LevelUpEffect").activeSelf);
		// A damage blood effect hides itself within 0.1 s.
		Do("call Player PlayerDamage 5");
		Assert.True(At("Blood(Clone)").activeSelf);
		Do("wait 0.1");
		Assert.False(At("Blood(Clone)").activeSelf);
		// The probe prints Player then Bench. Moving the player to z 18 adds at least six more
		// Player lines within 0.1 s.
		Do("add Probe damageTest", "call Probe deneme");
		Assert.Contains("Player\nBench\n", Printed.Replace("\r", ""));
		int outside = Count("Player");
		Put("Player", 0, 0, 18);
		Do("wait 0.1");
		Assert.True(Count("Player") - outside >= 6);
		// With the clock added, pausing leaves time at 1.
		Do("add Clock timeScale", "call Game pauseMenu true", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Selected_objects_draw_their_ranges() {
		Open(1);
		// Selecting an object prints its gizmo spheres: 1.5 and 2 for the model, 4 for the game
		// and 2 for the probe.
		Do("wait 0.1", "select Player/Model");
		Assert.Contains("wire sphere " + Color.yellow + " at (0.00, 0.00, 0.00) radius 1.5", Printed);
		Assert.Contains("wire sphere " + Color.green + " at (0.00, 0.00, 0.00) radius 2", Printed);
		Do("select Game");
		Assert.Contains("wire sphere " + Color.red + " at (0.00, 0.00, 0.00) radius 4", Printed);
		Do("add Probe damageTest", "select Probe");
		Assert.Contains("wire sphere " + Color.yellow + " at (0.00, 0.00, 0.00) radius 2", Printed);
	}
}
