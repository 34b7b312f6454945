/*
 * Checks the guards and edge cases behind the jobs: when a tap is ignored, when touching hits,
 * when a combo breaks or a record is set, what a Special hit costs and which touches open a page.
 * It shares the Fresh base and its helpers, so each test starts on a reset engine.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Host;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class Rules : Fresh
{
	[Fact]
	public void Taps_are_ignored_while_frozen_asleep_out_of_control_or_on_a_GUI()
	{
		Shining1 hero = Fase();
		Engine.Frame(Step);
		// Spell 3 freezes the hero: taps are ignored until control returns about 3 seconds later.
		Touch(hero.gameObject, Spell(3));
		Tap(4, 0);
		Assert.Equal(0, hero.moveSpeed);
		Run(3.1f);
		Assert.True(hero.controlar);
		// Spell 4 blocks taps in the same way for about 3 seconds.
		Touch(hero.gameObject, Spell(4));
		Tap(4, 0);
		Assert.Equal(0, hero.moveSpeed);
		Run(3.1f);
		// Taps are also ignored with control off or while touching a GUI; only with both cleared
		// does a tap start the dash.
		hero.controlar = false;
		Tap(4, 0);
		Assert.Equal(0, hero.moveSpeed);
		hero.controlar = true;
		hero.tocandoemGUIs = true;
		Tap(4, 0);
		Assert.Equal(0, hero.moveSpeed);
		hero.tocandoemGUIs = false;
		Tap(4, 0);
		Assert.Equal(hero.MaxMoveSpeed, hero.moveSpeed);
	}

	[Fact]
	public void A_standing_hero_or_one_in_sword_mode_does_not_hit_by_touching()
	{
		Shining1 hero = Fase();
		Engine.Frame(Step);
		enemy foe = Enemy(0);
		// A standing hero touching an enemy does nothing, and in sword mode a dashing one neither
		// hits nor stops.
		Touch(hero.gameObject, foe.gameObject);
		hero.SwordMode = true;
		Tap(6, 3);
		Touch(hero.gameObject, foe.gameObject);
		Assert.Equal(hero.MaxMoveSpeed, hero.moveSpeed);
		Assert.Equal(0, PlayerPrefs.GetInt("ComboHit"));
		Assert.Equal(3, foe.inimigovida);
	}

	[Fact]
	public void Counts_below_six_never_break_the_combo()
	{
		Fase();
		Engine.Frame(Step);
		// 5 is below the threshold of six, so even four seconds unchanged do not break it.
		PlayerPrefs.SetInt("ComboHit", 5);
		Run(4);
		Assert.Equal(5, PlayerPrefs.GetInt("ComboHit"));
		Assert.False(Get<ComboHit>("ComboHit").ShowComboBreak);
	}

	[Fact]
	public void No_record_badge_when_the_best_is_not_beaten()
	{
		// 3 kills do not beat the best of 5, so no badge shows and 5 stays saved.
		Assert.False(GameOver(5, 3).NewRecord.active);
		Assert.Equal(5, PlayerPrefs.GetInt("High"));
	}

	[Fact]
	public void A_Special_hit_costs_ten_and_each_death_counts_once()
	{
		Fase();
		Engine.Frame(Step);
		enemy foe = Enemy(0);
		// A Special hit costs 10 life: 11 drops to 1 within 0.35 seconds.
		foe.inimigovida = 11;
		Touch(foe.gameObject, new GameObject("Slash") { tag = "Special" });
		Run(0.35f);
		Assert.Equal(1, foe.inimigovida);
		// Both enemies die, yet after more hits, a one-second frame and more time, each death adds
		// only one to the count.
		Touch(foe.gameObject, new GameObject("Slash") { tag = "Special" });
		Touch(Enemy(1).gameObject, new GameObject("Slash") { tag = "Special" });
		Run(0.4f);
		Engine.Frame(1);
		Run(1);
		Assert.Equal(2, PlayerPrefs.GetInt("enemiesmortos"));
	}

	[Fact]
	public void A_touch_that_does_not_begin_on_an_icon_opens_nothing()
	{
		Scenes.Build("Menu");
		StringWriter console = CaptureConsole();
		// Moved and Ended touches on icons, and a Began touch off the icons, all leave the console
		// empty.
		Touches(TouchPhase.Moved, Scenes.Centre("socialY"));
		Touches(TouchPhase.Ended, Scenes.Centre("socialT"));
		Touches(TouchPhase.Began, Scenes.Centre("Play"));
		Assert.Equal("", console.ToString());
	}
}
