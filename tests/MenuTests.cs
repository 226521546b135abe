/*
 * Walks the menu, selection and story scenes. Each test builds one scene script, switches off what
 * the script should reveal, runs frames and calls its button methods. It then checks what shows,
 * the Game statics set, the events and links recorded on Host, and the level loaded. Leads is the
 * shared check for Next and Back pairs. It compares Host.Loaded, which holds a level's name or its
 * index as text.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>A1-A15, A17: menus, selections and story scenes.</summary>
public class MenuTests : Play
{
	/// <summary>
	/// Turns off the first n children, for scripts expected to switch one of them on.
	/// </summary>
	static GameObject Shut(GameObject o, int n, int m = 0)
	{
		Kids(o, n, m);
		for (int i = 0; i < n; i++)
			Off(o.transform.GetChild(i).gameObject);
		return o;
	}

	/// <summary>
	/// With an index, the state of that child; without one, of the object itself. activeSelf
	/// ignores parents.
	/// </summary>
	static bool On(GameObject o, int i = -1) { return (i < 0 ? o : Kid(o, i)).activeSelf; }

	static float X(GameObject o, int i = -1) { return (i < 0 ? o : Kid(o, i)).transform.position.x; }

	/// <summary>
	/// Loads level "at" before each button so both start from the same loadedLevel. Leads(1, next,
	/// "2", back, "0") expects Next to load "2" and Back "0" from level 1.
	/// </summary>
	static void Leads(int at, Action next, string to, Action back, string from)
	{
		Application.LoadLevel(at);
		next();
		Assert.Equal(to, Host.Loaded);
		Application.LoadLevel(at);
		back();
		Assert.Equal(from, Host.Loaded);
	}

	/// <summary>
	/// Exit panel, loading screen and sound-off button start off; one frame runs Awake and Start.
	/// </summary>
	static MainMenu Menu()
	{
		MainMenu m = Script<MainMenu>();
		Off(m.ExitMenu, m.Loading, m.SoundOffButton);
		Host.Frame();
		return m;
	}

	[Fact]
	public void MainMenuPlaysSoundExitsLinksAndShowsAdOnReturn()
	{
		// Ads may show, yet the first build must show none. An interstitial is expected only on
		// the second build after LevelSelection.
		Host.AdsShow = true;
		MainMenu m = Menu();
		Assert.False(On(m.Loading));
		Assert.Empty(Host.Interstitials);
		Assert.Contains("Scene_1", Host.Events);
		Assert.True(Host.MoreFunShown);
		m.Soundoff();
		Assert.True(Game.isMute && m.BgSound.GetComponent<AudioSource>().mute && On(m.SoundOffButton) && !On(m.MusicButton));
		m.SoundOn();
		Assert.False(Game.isMute || m.BgSound.GetComponent<AudioSource>().mute || On(m.SoundOffButton) || !On(m.MusicButton));
		// Key runs one frame with Escape down: the first press opens the exit panel and the second
		// closes it. A third press followed by ExitPanel must leave it closed.
		Host.Key(KeyCode.Escape);
		Assert.True(On(m.ExitMenu));
		Host.Key(KeyCode.Escape);
		Assert.False(On(m.ExitMenu));
		Host.Key(KeyCode.Escape);
		m.ExitPanel();
		Assert.False(On(m.ExitMenu));
		m.RateUs();
		m.MoreFun();
		m.OpenFB();
		// Links are compared in call order, with the ad manager's own URLs.
		Assert.Equal(new[] { RALNELOR.Instance.ShowRateUs(), RALNELOR.Instance.ShowMoreFun(), "https://www.facebook.com/examplestudio" }, Host.Urls);
		m.Exit();
		Assert.True(Host.QuitAsked);
		m.LevelSelection();
		Assert.False(Host.MoreFunShown);
		Assert.Equal("1", Host.Loaded);
		// Building the menu again must show its loading screen and one interstitial with placement
		// "1".
		Assert.True(On(Menu().Loading));
		Assert.Equal(new[] { "1" }, Host.Interstitials);
	}

	[Fact]
	public void MommySelectionTicksTheLastPick()
	{
		MommySelection s = Script<MommySelection>();
		Off(s.NextButton, s.Tick1, s.Tick2);
		Host.Frame();
		// Picking 2 then 1 leaves only the first tick and Game.Character 0.
		s.Mommy2();
		s.Mommy1();
		Assert.Equal(0, Game.Character);
		Assert.True(On(s.Tick1) && !On(s.Tick2) && On(s.NextButton));
		s.Mommy2();
		Assert.Equal(1, Game.Character);
		Assert.True(On(s.Tick2) && !On(s.Tick1));
		Leads(1, s.NextButtonAction, "2", s.BackButton, "0");
	}

	[Fact]
	public void CharacterSelectionSlidesThePickedOneIn()
	{
		CharacterSelection s = Script<CharacterSelection>();
		Kids(s.Characters, 3);
		Off(s.lodingImage);
		Host.Frame();
		Assert.True(On(s.lodingImage));
		s.onButtonClick(Go("0"));
		Host.Run(0.2f);
		// A second pick 0.2 s after the first. After 0.6 s more only the last pick is in, at x
		// -0.74, the others at -6 and Next at 2.52.
		s.onButtonClick(Go("2"));
		Host.Run(0.6f);
		Assert.Equal(2, Game.characterID);
		Assert.Equal(new[] { -6f, -6f, -0.74f, 2.52f }, new[] { X(s.Characters, 0), X(s.Characters, 1), X(s.Characters, 2), X(s.Next) });
		Leads(2, s.onNextClick, "3", s.onBackClick, "1");
	}

	[Fact]
	public void SplashStoryShowsTheCharacterAndCheckUpMenuLeads()
	{
		Game.characterID = 1;
		SplashStory s = Script<SplashStory>();
		Shut(s.Characters, 3);
		MainChekUpScript c = Script<MainChekUpScript>();
		Host.Frame();
		// Game.characterID 1 must show child 1 and leave child 0 hidden.
		Assert.True(On(s.Characters, 1) && !On(s.Characters, 0));
		Leads(2, s.NextButton, "3", s.BackButton, "1");
		// Both scripts lead from level 2 to the same pair of levels.
		Leads(2, c.NextButton, "3", c.BackButton, "1");
	}

	[Fact]
	public void XrayLeadsAndOperationPlaysDirtEverySecond()
	{
		XrayScript x = Script<XrayScript>();
		OperationScript o = Script<OperationScript>();
		Off(o.Loading);
		o.dirtSource = o.GetComponent<AudioSource>();
		o.dirtSounds = new[] { new AudioClip(), new AudioClip() };
		// 150 frames must play three dirt sounds, each one of the two clips given.
		Host.Run(2.5f);
		Assert.True(On(o.Loading));
		Assert.Equal(3, o.dirtSource.played.Count);
		Assert.All(o.dirtSource.played, c => Assert.Contains(c, o.dirtSounds));
		// These two lead by scene name, not by index.
		Leads(5, x.onNextClick, "Operation", x.onBackClick, "CheckUp");
		Leads(6, o.onNextClick, "StitchScene", o.onBackClick, "XrayScene");
	}

	[Fact]
	public void StitchNeedleComesAfterTheFourthClip()
	{
		StitchScene s = Script<StitchScene>();
		// Each clip needs a child of its own, read below as Kid(clip, 0).
		Kids(s.Clips, 4, 1);
		for (int i = 0; i < 4; i++)
		{
			Kid(s.Clips, i).AddComponent<tk2dButton>().enabled = false;
			Off(Kid(Kid(s.Clips, i), 0));
		}
		Off(s.ToolParticles);
		// The needle starts at x 8 and must reach 0 after the fourth clip.
		s.Needle.transform.position = new Vector3(8f, 0f, 0f);
		Host.Frame();
		for (int i = 0; i < 4; i++)
		{
			// Clicking clip 0 enables the next clip's button and shows its child. Only the fourth
			// click turns the tool particles on.
			s.onClipClick(Kid(s.Clips, i));
			if (i == 0)
				Assert.True(Kid(s.Clips, 1).GetComponent<tk2dButton>().enabled && On(Kid(s.Clips, 1), 0));
			Host.Run(0.5f);
			Assert.Equal(i == 3, On(s.ToolParticles));
		}
		Host.Run(1f);
		Assert.Equal(0f, X(s.Needle));
		Assert.Equal(-10f, X(s.Clips, 3));
		// The last clip ends at x -10 with its button off and its child hidden.
		Assert.False(Kid(s.Clips, 3).GetComponent<tk2dButton>().enabled || On(Kid(s.Clips, 3), 0));
		Leads(7, s.onNextClick, "LastScene", s.onBackClick, "Operation");
	}

	[Fact]
	public void LastScenePopupLinksAndHome()
	{
		LastScene s = Script<LastScene>();
		Off(s.popup);
		Host.Frame();
		// Escape with the popup closed leaves it closed; once NextPatient opens it, Escape closes
		// it.
		Host.Key(KeyCode.Escape);
		Assert.False(On(s.popup));
		s.NextPatient();
		Assert.True(On(s.popup));
		Host.Key(KeyCode.Escape);
		Assert.False(On(s.popup));
		s.MoreFun();
		s.RateUs();
		Assert.Equal(new[] { RALNELOR.Instance.ShowMoreFun(), RALNELOR.Instance.ShowRateUs() }, Host.Urls);
		Leads(8, s.onYesClick, "CharactersSelection", s.Home, "MainMenu");
	}

	[Fact]
	public void NippleSceneShowsOnlyTheLastPick()
	{
		NippleScene s = Script<NippleScene>();
		Shut(s.Nips, 3);
		Off(s.Next);
		Host.Frame();
		s.onNipClick(Go("0"));
		s.onNipClick(Go("2"));
		// Only the last nip picked (2) shows, and Next appears.
		Assert.True(!On(s.Nips, 0) && !On(s.Nips, 1) && On(s.Nips, 2) && On(s.Next));
		Leads(14, s.nextButton, "15", s.BackButton, "13");
	}

	[Fact]
	public void EmergencyClockTurnsThenNextShows()
	{
		Emergency s = Script<Emergency>();
		Kids(s.WeightClock, 1);
		Off(s.OPTText, s.NextButton);
		// At 4.5 s the clock still shows and Next is hidden. By 5.5 s its hand reads 200 degrees,
		// the clock and light are gone and OPT text and Next show.
		Host.Run(4.5f);
		Assert.True(On(s.WeightClock) && !On(s.NextButton));
		Host.Run(1f);
		Assert.Equal(200f, Kid(s.WeightClock, 0).transform.localRotation.euler.z, 3);
		Assert.True(!On(s.WeightClock) && !On(s.Light) && On(s.OPTText) && On(s.NextButton));
		Leads(9, s.nextButton, "10", s.BackButton, "8");
	}

	[Fact]
	public void AnamnesisShowsCharacterAndLocksFirstMasks()
	{
		Game.characterID = 1;
		CheckUpScript s = Script<CheckUpScript>();
		Kids(s.Masks, 3);
		Shut(s.Chracters, 2);
		Shut(s.HappyFace, 2);
		Host.Frame();
		// ?? checks mask 1, then mask 0: neither may have a BoxCollider, while mask 2 keeps one.
		Assert.Null(Kid(s.Masks, 1).GetComponent<BoxCollider>() ?? Kid(s.Masks, 0).GetComponent<BoxCollider>());
		Assert.NotNull(Kid(s.Masks, 2).GetComponent<BoxCollider>());
		Assert.True(On(s.Chracters, 1) && On(s.HappyFace, 1) && !On(s.Chracters, 0));
		Leads(8, s.onNextClick, "9", s.onBackClick, "7");
	}

	[Fact]
	public void CleaningMachineWashesThenNextSlidesIn()
	{
		Host.AdsShow = true;
		CleaningScene s = Script<CleaningScene>();
		s.isCleaning1 = true;
		// Disabled so the test can see the scene turn it on between 2.9 s and 3.1 s.
		s.GetComponent<AudioSource>().enabled = false;
		Kids(s.Cucumber, 2);
		Off(s.Loading, s.Machine, s.Baloons);
		s.Eyes.GetComponent<Animator>().enabled = false;
		GameObject button = Go("button");
		Host.Run(2.9f);
		Assert.True(On(s.Loading) && !s.GetComponent<AudioSource>().enabled);
		Host.Run(0.2f);
		Assert.True(s.GetComponent<AudioSource>().enabled);
		s.onMachineClick(button);
		// The clicked button loses its pulse and its collider, so it cannot be clicked again.
		Assert.False(button.GetComponent<ScaleTo>().enabled || button.GetComponent<BoxCollider>().enabled);
		// At 4.9 s the machine shows with the cucumbers at x -8 and 8. 0.7 s later the balloons
		// replace it, the eyes animate and Next is at 2.44.
		Host.Run(4.9f);
		Assert.True(On(s.Machine) && !On(s.Baloons));
		Assert.Equal(new[] { -8f, 8f }, new[] { X(s.Cucumber, 0), X(s.Cucumber, 1) });
		Host.Run(0.7f);
		Assert.True(On(s.Baloons) && !On(s.Machine) && s.Eyes.GetComponent<Animator>().enabled);
		Assert.Equal(2.44f, X(s.Next));
		Leads(2, s.onNextClick, "3", s.onBackClick, "1");
	}

	[Fact]
	public void ProposalThenMarriageRing()
	{
		Application.LoadLevel(5);
		ProposeScene p = Script<ProposeScene>();
		Kids(p.Boy, 2);
		Kids(p.Girl, 2);
		p.Boy.transform.position = new Vector3(6f, 1f, 0f);
		p.Girl.transform.position = new Vector3(-6f, 1f, 0f);
		Off(p.Conversation, p.Loading);
		// By 3.9 s the boy and girl have met at the origin. The conversation and the second faces
		// follow at 20.4 s and 24 s.
		Host.Run(3.9f);
		Assert.Equal(new Vector3(), p.Boy.transform.position);
		Assert.Equal(new Vector3(), p.Girl.transform.position);
		Assert.False(On(p.Conversation));
		Host.Run(16.5f);
		Assert.True(On(p.Conversation) && On(p.Boy, 1) && !On(p.Boy, 0) && On(p.Girl, 0));
		Host.Run(3.6f);
		Assert.True(On(p.Girl, 1) && !On(p.Girl, 0));
		Assert.Equal(2.44f, X(p.Next));
		p.onNextClick();
		MarriageScript m = Script<MarriageScript>();
		Off(m.Conversation, m.Loading);
		// The ring starts at zero scale and must grow to (1, 1, 0) between 11.9 s and 13.1 s.
		m.MaleRing.transform.localScale = new Vector3();
		Host.Run(11.9f);
		Assert.Equal(new Vector3(1.97f, -1.02f, 0f), m.Boy.transform.position);
		Assert.Equal(new Vector3(-2.1f, -1.02f, 0f), m.Girl.transform.position);
		Assert.True(On(m.Conversation));
		Assert.Equal(0f, m.MaleRing.transform.localScale.x);
		Host.Run(1.2f);
		Assert.Equal(new Vector3(1f, 1f, 0f), m.MaleRing.transform.localScale);
		m.onNextClick();
		Assert.Equal("7", Host.Loaded);
	}

	[Fact]
	public void MakeOverWrapsLooksAndNextWaitsForAllFour()
	{
		MakeOverScene s = Script<MakeOverScene>();
		foreach (GameObject o in new[] { s.Lens, s.Eyeshade, s.Lipstic, s.Brush })
			Shut(o, 8);
		s.Next.transform.position = new Vector3(8f, 0f, 0f);
		Host.Frame();
		// Nine clicks over eight looks wrap back to the first: child 0 shows, child 7 does not.
		for (int i = 0; i < 9; i++)
			s.onLensClick();
		s.onLipClick();
		s.onBrushClick();
		Host.Run(1f);
		Assert.True(On(s.Lens, 0) && !On(s.Lens, 7) && On(s.Lipstic, 0) && On(s.Brush, 0));
		// Next stays at x 8 until all four tools are used. Two eye-shade clicks then bring it to
		// 2.47.
		Assert.Equal(8f, X(s.Next));
		s.onEyeShadeClick();
		s.onEyeShadeClick();
		Host.Run(0.6f);
		Assert.True(On(s.Eyeshade, 1) && !On(s.Eyeshade, 0));
		Assert.Equal(2.47f, X(s.Next));
		Leads(4, s.onNextClick, "5", s.onBackClick, "3");
	}

	[Fact]
	public void FruitNextSetsLevelForEachMommy()
	{
		FruitMain s = Script<FruitMain>();
		Host.Frame();
		Game.FruitEatCount = 4;
		Leads(7, s.NextButton, "8", s.BackButton, "MakeOver");
		// Next from level 7 sets level 1 and its flag, and clears the fruit count back to 0.
		Assert.True(Game.level == 1 && Game.level1 && Game.FruitEatCount == 0);
		// With IsSeconde set, Next sets level 5 instead.
		s.IsSeconde = true;
		s.NextButton();
		Assert.Equal("1", Host.Loaded);
		Assert.True(Game.level == 5 && Game.level5);
	}

	/// <summary>
	/// Builds the weight scene for one mommy and checks that only her child shows. It expects the
	/// event Scene_2_1_2 for mommy 0 and Scene_2_2_2 for mommy 1, and both buttons to load "1" from
	/// level 4.
	/// </summary>
	WeightMainScript Weight(int mommy)
	{
		Game.Character = mommy;
		WeightMainScript s = Script<WeightMainScript>();
		Shut(s.Character, 2);
		Host.Frame();
		Assert.True(On(s.Character, mommy) && !On(s.Character, 1 - mommy));
		Assert.Contains("Scene_2_" + (mommy + 1) + "_2", Host.Events);
		Leads(4, s.NextButton, "1", s.backButton, "1");
		return s;
	}

	[Fact]
	public void WeightShowsMommyAndSetsHerLevel()
	{
		Weight(0);
		Assert.True(Game.level == 2 && Game.level2 && !Game.level6);
		// For mommy 1, IsSeconde ends true, and Game.Character is expected back at 0 with level 6
		// set.
		Assert.True(Weight(1).IsSeconde);
		Assert.True(Game.Character == 0 && Game.level == 6 && Game.level6);
	}

	/// <summary>
	/// Mommy 1 with every suit, the bandage and the panels off; only the second baby may show.
	/// </summary>
	BabySceneScript Baby()
	{
		Game.Character = 1;
		BabySceneScript s = Script<BabySceneScript>();
		Shut(s.BabySuit, 10);
		s.Bandage.transform.position = new Vector3(-8f, 0f, 0f);
		Off(s.Bandage, s.StarParticles, s.PanelNip, s.next, s.NextAfterNip);
		Host.Frame();
		Assert.True(On(s.Baby2) && !On(s.Baby1));
		return s;
	}

	[Fact]
	public void BabyGetsBandageSuitAndNip()
	{
		Assert.True(On(Baby().Sizzer1));
		Assert.Contains("Scene_10", Host.Events);
		// Second build with level 9 loaded and MiniGameComp set. Within 0.6 s the scissors and
		// vein go, the flag is cleared and the bandage sits at x 0.
		Application.LoadLevel(9);
		Game.MiniGameComp = true;
		BabySceneScript s = Baby();
		Host.Run(0.6f);
		Assert.False(On(s.Sizzer1) || On(s.Sizzer2) || On(s.Sizzer3) || On(s.Vein) || Game.MiniGameComp);
		Assert.True(On(s.Bandage));
		Assert.Equal(0f, X(s.Bandage));
		Assert.Contains("Scene_12", Host.Events);
		s.Suit0();
		s.Suit2();
		// Suit0 then Suit2: only suit 2 shows, the babies and bandage hide, and BabyNo becomes 2.
		Assert.True(On(s.BabySuit, 2) && !On(s.BabySuit, 0) && On(s.next) && On(s.StarParticles));
		Assert.False(On(s.baby) || On(s.Baby2) || On(s.Bandage));
		Assert.Equal(2, Game.BabyNo);
		Host.Run(1.1f);
		// The star particles are gone again 1.1 s later.
		Assert.False(On(s.StarParticles));
		s.NextButton();
		Assert.True(On(s.PanelNip) && !On(s.PanelSuit) && !On(s.next));
		s.Nip1();
		s.Nip3();
		// Nip1 then Nip3 show suit child 7 rather than 5, while suit 2 stays on.
		Assert.True(On(s.BabySuit, 7) && !On(s.BabySuit, 5) && On(s.BabySuit, 2) && On(s.NextAfterNip));
		s.NextAfterNipFunc();
		Assert.Equal("BabyBathScene", Host.Loaded);
	}
}
