/*
 * Tests where QuitButtonController sends the Escape key in each kind of scene. Game scenes step
 * back to the level manager and then the entry page. Ad scenes quit, and the entry page opens a
 * quit menu. On the level manager, a level page returns to the first group page before the entry
 * page.
 */
using System.Linq;
using JalbeNor;
using UnityEngine;
using Xunit;

public class QuitButtonTests : EngineTest
{
	static void Escape()
	{
		Host.KeyUp(KeyCode.Escape);
		// Waits 30 frames so any delayed scene change or page switch has finished before the
		// asserts.
		Host.Frames(30);
	}

	static GameObject Page(string name, bool active = true)
	{
		var page = new GameObject(name);
		page.SetActive(active);
		return page;
	}

	[Fact]
	public void EscapeMovesFromAGameSceneToTheLevelManagerThenTheEntryPage()
	{
		foreach (string scene in new[] { "Game", "Level_Manager", "Entry_Page" })
			Host.AddScene(scene, () => Make<QuitButtonController>("Back").isScenesGame = true);
		Host.Load("Game");
		Host.Frame();
		Escape();
		Assert.Equal("Level_Manager", Application.loadedLevelName);
		Assert.Single(Object.FindObjectsOfType(typeof(QuitButtonController)));
		Escape();
		Assert.Equal("Entry_Page", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeQuitsInTheAdScenes()
	{
		LoadAt(0, "PreAd", () => Make<QuitButtonController>());
		Host.Frame();
		Host.KeyUp(KeyCode.Escape);
		Host.Frame();
		// The quit request is expected on the second frame after the key, not the first.
		Assert.False(Host.QuitAsked);
		Host.Frame();
		Assert.True(Host.QuitAsked);
	}

	[Fact]
	public void EscapeOnTheEntryPageOpensTheQuitMenuWhoseButtonsQuitOrCancel()
	{
		quitMenu menu = null;
		LoadAt(0, "Menus", () =>
		{
			Make<QuitButtonController>();
			Page("ENTRY_PAGE_PORTRAIT");
			Page("ENTRY_PAGE_TOOL");
			menu = Make<quitMenu>("Quit Menu");
			menu.gameObject.SetActive(false);
		});
		Host.Frame();
		Escape();
		Assert.True(menu.quitActive && menu.gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("FromEnrty"));
		Assert.Equal(new[] { "Quit", "Cancel" }, Host.Drawn.Select(d => d.Split(' ')[0]));
		// 100 pixels right of 960,540 is Cancel and 100 pixels left is Quit, matching the drawn
		// order Quit then Cancel.
		Host.Click(960 + 100, 540);
		Host.Frame();
		Assert.False(menu.quitActive || menu.gameObject.activeSelf || Host.QuitAsked);
		Escape();
		Host.Click(960 - 100, 540);
		Host.Frame();
		Assert.True(Host.QuitAsked);
	}

	[Fact]
	public void EscapeGoesFromALevelPageToGroupPageOneThenToTheEntryPage()
	{
		GameObject levels = null, entry = null;
		GameObject[] groups = null;
		LoadAt(0, "Menus", () =>
		{
			Make<QuitButtonController>();
			entry = Page("ENTRY_PAGE_PORTRAIT", false);
			Page("LEVEL_MANAGER_PORTRAIT");
			Page("LEVEL_MANAGER_TOOL");
			LevelManager manager = Make<LevelManager>("LEVEL_MANAGER");
			manager.levelPage = levels = Page("Level_PAGE");
			manager.groupPages = (groups = new[] { Page("Group1", false), Page("Group2", false) }).ToList();
			// Starts on page 2 so Escape has to go back to group page one.
			manager.currentPage = 2;
		});
		Host.AddScene("Entry_Page", () => { });
		Host.Frame();
		Escape();
		Assert.Equal(new[] { false, true, false, false }, new[] { levels, groups[0], groups[1], entry }.Select(p => p.activeSelf));
		// countPages equals the two group pages given to the manager.
		Assert.Equal((1, 2), (LevelManager.instance.currentPage, LevelManager.instance.countPages));
		Escape();
		Assert.Equal("Entry_Page", Application.loadedLevelName);
	}
}
