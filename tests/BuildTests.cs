using UnityEngine;
using Xunit;

/// <summary>The first tests of game code: quests (J28) and survival stats (J8).</summary>
public class BuildTests
{
	[Fact]
	public void QuestStatesSetCheckedAndKeptThroughPlayerPrefs()
	{
		Engine.Reset();
		for (int id = 0; id <= 21; id++) UMQuests.SetQuest(id, id + 1);
		for (int id = 0; id <= 21; id++) Assert.Equal(id + 1, UMQuests.CheckQuest(id));
		UMQuests.DaysPassed = 7;
		UMQuests.SaveQuest();
		UMQuests.NewGame();
		Assert.Equal(0, UMQuests.CheckQuest(17));
		Assert.Equal(0, UMQuests.DaysPassed);
		UMQuests.LoadQuest();
		for (int id = 0; id <= 21; id++) Assert.Equal(id + 1, UMQuests.CheckQuest(id));
		Assert.Equal(7, UMQuests.DaysPassed);
	}

	[Fact]
	public void FoodAndWaterDrainAndExperienceRaisesTheLevelOnce()
	{
		UMHar.ResetHars();
		UMHar.PlayerCarHP = 100;
		ScenePlayer.Run("""
			scene Game
			object Hero
			add Hero UMHar
			end
			load Game
			set UMHar.CurrentExp=100
			dt 0.5
			frames 20
			""");
		Assert.Equal(99f, UMHar.PlayerFood, 3);
		Assert.Equal(98f, UMHar.PlayerWater, 3);
		Assert.Equal(2, UMHar.PlayerLevel);
		Assert.Equal(125f, UMHar.ExpToNextLevel);
	}
}
