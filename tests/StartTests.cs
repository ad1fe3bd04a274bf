using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void MenuShowsWithMusicOn()
    {
        PlayerPrefs.DeleteAll();
        ExampleScene scene = ExampleScene.Load(1080);
        Engine.Frame();
        Assert.Equal(AppController.eScenes._eSceneMenu, scene.App._eActualScene);
        Assert.True(scene.App.GetComponent<AudioSource>().isPlaying);
    }
}
