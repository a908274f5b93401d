using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// ViewMgr switches the world-map panels through the engine loop and SendMessage, as the map's buttons do.
public class WorldMapPanelTests
{
	[Fact]
	public void ViewSwitchesPanelsAndBackReturnsOneStep()
	{
		EngineLoop.Reset();
		GameObject mgr = new GameObject("View Mgr");
		ViewMgr view = mgr.AddComponent<ViewMgr>();
		view.WorldMap = new GameObject("World Map");
		view.StageGuide = new GameObject("Stage Guide");
		EngineLoop.Step();

		mgr.SendMessage("ViewStageGuide");
		Assert.False(view.WorldMap.activeSelf);
		Assert.True(view.StageGuide.activeSelf);

		// Back undoes one switch, so the stage guide gives way to the world map again.
		mgr.SendMessage("ViewBack");
		Assert.True(view.WorldMap.activeSelf);
		Assert.False(view.StageGuide.activeSelf);

		mgr.SendMessage("ViewOff");
		Assert.False(view.WorldMap.activeSelf);
		Assert.False(view.StageGuide.activeSelf);
	}
}
