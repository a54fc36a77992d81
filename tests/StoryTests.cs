/*
 * Starts the story and loading scenes directly and checks, at set waits, which pictures and
 * captions are active and when the next scene loads.
 */
using UnityEngine;
using Xunit;

public class StoryTests : Play
{
	[Fact]
	public void StoryPlaysItsPicturesInTurnAndLoadsTheMenu()
	{
		Start(Literals.SCENE_STORY);
		Assert.True(Active("Story1") && !Active("Story2") && Active("Caption1"));
		// The waits add up: caption 2 by 3.5 seconds, picture 2 by 8, picture 3 by 19, picture 4
		// by 26.5, caption 5 by 27.5 and the menu by 31.5.
		Run("wait 3.5");
		Assert.True(Active("Caption2") && !Active("Caption1"));
		Assert.Equal(0f, Pos("Story1Part1").y);
		Run("wait 4.5");
		Assert.True(Active("Story2") && !Active("Story1"));
		Assert.Equal(0f, Pos("WallIn").y);
		Run("wait 11");
		Assert.True(Active("Story3"));
		Run("wait 7.5");
		Assert.True(Active("Story4") && Active("Caption4"));
		Assert.Equal(-1.387f, Pos("Horse").x);
		Run("wait 1");
		Assert.True(Active("Caption5"));
		Assert.Equal(Literals.SCENE_STORY, Application.loadedLevelName);
		Run("wait 4");
		Assert.Equal(Literals.SCENE_MENU, Application.loadedLevelName);
	}

	[Fact]
	public void SkipLoadsTheMenuAtOnce()
	{
		Start(Literals.SCENE_STORY);
		Run("tap SkipStory");
		Assert.Equal(Literals.SCENE_MENU, Application.loadedLevelName);
	}

	[Fact]
	public void LoadingAnimatesItsSheetAndLoadsGameplayAfterTwoSeconds()
	{
		Start(Literals.SCENE_LOADING);
		Run("wait 0.1");
		Material sheet = Obj("LoadingSheet").renderer.material;
		Vector2 first = sheet.mainTextureOffset;
		// A texture scale of 0.25 shows a quarter of the sheet's width, and the offset changes
		// between 0.1 and 0.4 seconds.
		Assert.Equal(0.25f, sheet.mainTextureScale.x);
		Run("wait 0.3");
		Assert.NotEqual(first, sheet.mainTextureOffset);
		// At 1.9 seconds the scene is still loading; by 2.1 seconds gameplay has loaded.
		Run("wait 1.5");
		Assert.Equal(Literals.SCENE_LOADING, Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal(Literals.SCENE_GAMEPLAY, Application.loadedLevelName);
	}
}
