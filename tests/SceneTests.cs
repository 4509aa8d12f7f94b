using Cinemachine;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Rendering.Universal;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The intro cutscene, level change and menu, shake, lights, FPS, cars, sounds, defaults.</summary>
public class SceneTests
{
    static int LoadedScene => SceneManager.GetActiveScene().buildIndex;

    /// <summary>A trigger left of Pedro that also overlaps the ground, which is not Pedro.</summary>
    static GameObject Trigger(string name)
    {
        var trigger = Level.Obj(name, -3, 0.5f);
        trigger.SetActive(false);
        Level.Box(trigger, 1, 2, true);
        return trigger;
    }

    [Fact]
    public void IntroCutSceneFreezesPedroAndHidesTheBarUntilTheDirectorStops()
    {
        var level = new Level();
        var director = Level.Ui<PlayableDirector>("IntroTimeline");
        director.duration = 1;
        var trigger = Trigger("CutSceneTrigger");
        trigger.AddComponent<CutSceneTrigger>().Set("director", director).Set("healthBar", level.healthCanvas);
        trigger.SetActive(true);
        Play.Frames(2);
        Assert.True(trigger.activeSelf);
        Assert.Equal(PlayState.Paused, director.state);

        Play.Frames(20, KeyCode.A);
        Assert.False(PlayerController.canMove);
        Assert.False(level.healthCanvas.gameObject.activeSelf);
        Assert.Equal(PlayState.Playing, director.state);
        Assert.False(trigger.activeSelf);
        Play.Frames(61);
        Assert.True(PlayerController.canMove);
        Assert.True(level.healthCanvas.gameObject.activeSelf);
    }

    [Fact]
    public void LevelMoveLoadsItsSceneForPedroAndTheMenuOnAnyKey()
    {
        new Level();
        var move = Trigger("LevelMove");
        move.AddComponent<LevelMove>().Set("sceneIndexToLoad", 2);
        move.SetActive(true);
        Play.Frames(2);
        Assert.Equal(-1, LoadedScene);
        Play.Frames(20, KeyCode.A);
        Assert.Equal(2, LoadedScene);

        StandIn.NewScene();
        Level.Ui<MenuController>("Menu").Set("sceneToLoad", 1);
        Play.Frames(3);
        Assert.Equal(-1, LoadedScene);
        Play.Frames(1, KeyCode.Space);
        Assert.Equal(1, LoadedScene);
    }

    [Fact]
    public void ScreenShakeFallsOffWithDistanceToPedroAndPutsTheCameraBack()
    {
        var level = new Level();
        var shake = level.virtualCamera.GetComponent<CinemachineScreenShake>();
        var camera = level.virtualCamera.transform;
        var home = camera.position;
        Play.Frames(1);
        Assert.NotNull(level.virtualCamera.GetCinemachineComponent<CinemachineBasicMultiChannelPerlin>());
        shake.BossHitShake();
        Play.Frames(1);
        Assert.Equal(home, camera.position);

        float Offset(float pedroX, Action trigger)
        {
            level.pedro.transform.position = new Vector3(pedroX, 0.5f);
            trigger();
            Play.Frames(1);
            var offset = Vector3.Distance(camera.position, home);
            shake.StopShake();
            return offset;
        }
        var near = Offset(10, shake.BossHitShake);
        Assert.True(near > 0);
        Assert.Equal(near / 2, Offset(12.5f, shake.BossHitShake), 4);
        Assert.True(Offset(10, () => shake.PlayerLandShake(5)) > 0);
        Assert.True(Offset(10, () => shake.EnemyDeathShake(new Vector3(12, 0.5f))) > 0);

        shake.BossHitShake();
        Play.Frames(30);
        Assert.Equal(home, camera.position);

        var followed = camera.position = level.pedro.transform.position = new Vector3(20, 0.5f);
        shake.BossHitShake();
        Play.Frames(1);
        shake.BossHitShake();
        Play.Frames(1);
        Assert.InRange(Vector3.Distance(camera.position, followed), 0.01f, 1.8f);
        Play.Frames(30);
        Assert.Equal(followed, camera.position);
    }

    [Fact]
    public void LightsOutOfTheCameraViewAreSwitchedOffButNotGlobalOnes()
    {
        StandIn.NewScene();
        var camera = Level.Obj("Main Camera", 0, 0, "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CinemachineBrain>();
        Light2D Light(float x, bool on, Light2D.LightType type = Light2D.LightType.Point)
        {
            var light = Level.Ui<Light2D>("Light");
            light.transform.position = new Vector3(x, 0);
            light.enabled = on;
            light.lightType = type;
            return light;
        }
        var inView = Light(3, false);
        var outOfView = Light(30, true);
        var global = Light(3, false, Light2D.LightType.Global);
        Level.Ui<Light2DVisibilityManager>("LightManager");
        Play.Frames(1);
        Assert.True(inView.enabled);
        Assert.False(outOfView.enabled);
        Assert.False(global.enabled);

        outOfView.transform.position = new Vector3(-5, 0);
        Play.Frames(7);
        Assert.True(outOfView.enabled);
    }

    [Fact]
    public void FpsCounterShowsTheRateAndCtrlFTogglesIt()
    {
        StandIn.NewScene();
        Level.Ui<DisplayFPS>("FPS");
        Play.Frames(40);
        Assert.Equal("60 FPS", GUI.LastLabel);
        Play.Press(KeyCode.F);
        Assert.Equal("60 FPS", GUI.LastLabel);
        Play.Frames(1, KeyCode.LeftControl, KeyCode.F);
        Assert.Null(GUI.LastLabel);
        Play.Frames(1, KeyCode.LeftControl);
        Play.Frames(1, KeyCode.LeftControl, KeyCode.F);
        Assert.Equal("60 FPS", GUI.LastLabel);
    }

    [Fact]
    public void SpawnerMakesACarEveryTenSecondsThatDrivesLeftUntilDestroyed()
    {
        StandIn.NewScene();
        var prefab = Level.Obj("Parati");
        prefab.SetActive(false);
        Level.Box(prefab, 1, 1);
        prefab.AddComponent<ParatiController>().Set("_isaMover", true);
        Level.Ui<ParatiSpawner>("Spawner").Set("parati", prefab).transform.position = new Vector3(5, 0);
        Level.Box(Level.Obj("Destroy", 3, 0, "Destroy"), 1, 1, true);
        Play.Frames(590);
        Assert.Empty(GameObject.FindObjectsOfType<ParatiController>());
        Play.Frames(15);
        var car = Assert.Single(GameObject.FindObjectsOfType<ParatiController>());
        Assert.InRange(car.transform.position.x, 4.8f, 4.999f);
        Play.Frames(150);
        Assert.True(car == null);
    }

    [Fact]
    public void SoundsPlayTheMusicWithTheDeathOrTheWinSound()
    {
        AudioClip music = new AudioClip(), death = new AudioClip(), win = new AudioClip();
        (AudioSource, AudioSource) Start(bool alive, bool won)
        {
            StandIn.NewScene();
            PlayerController.Alive = alive;
            PlayerController.Won = won;
            AudioSource musicSource = Level.Ui<AudioSource>("Music"), sfxSource = Level.Ui<AudioSource>("Sfx");
            Level.Ui<SoundsManager>("Sounds").Set("musicSource", musicSource).Set("sfxSource", sfxSource)
                .Set("backgroundMusic", music).Set("deathSound", death).Set("winSound", win);
            Play.Frames(1);
            return (musicSource, sfxSource);
        }
        var (m, sfx) = Start(false, false);
        Assert.True(m.isPlaying);
        Assert.Same(music, m.clip);
        Assert.True(sfx.isPlaying);
        Assert.Same(death, sfx.clip);
        (_, sfx) = Start(true, true);
        Assert.True(sfx.isPlaying);
        Assert.Same(win, sfx.clip);
        (_, sfx) = Start(true, false);
        Assert.False(sfx.isPlaying);
    }

    [Fact]
    public void DefaultSettingsHideTheCursor()
    {
        StandIn.NewScene();
        Cursor.visible = true;
        Level.Ui<DefaultSettings>("Defaults");
        Play.Frames(1);
        Assert.False(Cursor.visible);
    }
}
