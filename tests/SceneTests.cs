/*
 * Loads the scene for every test, drives it with text commands, and checks cameras, fades, sounds,
 * notebook rows and crowd state. SceneTest redirects Console output before loading, so fade state
 * names and sound or warning lines printed by the scene can be searched afterwards. Play sends
 * commands such as waits, key names, clicks and picks, and fails on the first one that is refused.
 * ToTheSet is the shared opening for tests that need the player on stage: it waits out the comics'
 * rotation, clicks the set button and lets the fade finish.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The stand-in engine runs one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scene for each test and plays commands on it as the example does.
/// </summary>
public abstract class SceneTest
{
    /// <summary>
    /// Holds everything printed since the scene loaded. Sounds and the fade and joke tests read it.
    /// </summary>
    protected readonly StringWriter output = new StringWriter();
    protected readonly ExampleScene scene;

    protected SceneTest()
    {
        // The redirect comes before Load, so output printed while loading is also captured.
        Console.SetOut(output);
        scene = ExampleScene.Load();
    }

    protected void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            // Command returns null when a command is accepted and a message when it is not.
            Assert.Null(scene.Command(command));
        }
    }

    /// <summary>
    /// Forty-five seconds is enough for the comics' rotation to end and the set button to appear.
    /// The last second lets the fade finish.
    /// </summary>
    protected void ToTheSet() => Play("wait 45", "click", "wait 1");

    protected Vector3 CameraAngles => scene.Camera.transform.rotation.eulerAngles;

    /// <summary>
    /// Gives the sound names in the order they were played, for example "joke1 joke2 pen".
    /// </summary>
    protected string Sounds() => string.Join(" ", Regex.Matches(output.ToString(), "Sound: (\\w+)").Select(match => match.Groups[1].Value));

    /// <summary>
    /// Each child of the list parent is one notebook row.
    /// </summary>
    protected List<JokePackPresenter> Rows() => scene.Presenter.listParent.Cast<Transform>().Select(row => row.GetComponent<JokePackPresenter>()).ToList();
}

public class SceneTests : SceneTest
{
    [Fact]
    public void Start_OpensTheFadeAndTurnsToTheCrowdAfterASecond()
    {
        // At 0.9 seconds nothing has turned and no fade has started. By 1.4 seconds both have
        // happened.
        Play("wait 0.9");
        Assert.Equal(new Vector3(0, 0, 0), CameraAngles);
        Assert.DoesNotContain("ToTransparent", output.ToString());
        Play("wait 0.5");
        Assert.Equal("ToTransparent", scene.Fade.stateName);
        Assert.Equal(new Vector3(0, 30, 0), CameraAngles);
    }

    [Fact]
    public void OffStageKeys_MoveBetweenComicsCrowdAndBar_AndAKeyWithNowhereToGoChangesNothing()
    {
        Play("wait 1.5");
        // Starting from the crowd at 30, one set of keys leads to 300 and the other to 120. A key
        // pressed at either end leaves the view where it was.
        foreach (var (key, view) in new[] { ("A", 300), ("LeftArrow", 300), ("D", 30), ("RightArrow", 120), ("D", 120), ("LeftArrow", 30) })
        {
            Play(key, "wait 0.5");
            Assert.Equal(new Vector3(0, view, 0), CameraAngles);
        }
    }

    [Fact]
    public void ComicRotation_EachComicTellsAJokeOnStageInTurn_ThenAllSitAndTheSetButtonShows()
    {
        Comic[] comics = { scene.Comics.safeComic, scene.Comics.darkComic, scene.Comics.cheesyComic };
        var onStage = new List<Comic>();
        float highest = 0;
        // The 60-second limit ends the loop even if the button never appears.
        while (!scene.Game.DoSetButton.IsActive() && Time.time < 60)
        {
            Engine.Step();
            // A comic counts as on stage when its z matches the stage's. The tallest y seen shows
            // that it rose above the floor there.
            Comic comic = comics.FirstOrDefault(c => c.transform.position.z == scene.Comics.StagePosition.position.z);
            if (comic != null && !onStage.Contains(comic))
                onStage.Add(comic);
            highest = Math.Max(highest, comic?.transform.position.y ?? 0);
        }
        Assert.Equal(comics, onStage);
        Assert.True(highest > 0.1f);
        Assert.Equal("joke1 joke2 joke3 pen joke1 joke2 joke3 pen joke1 joke2 joke3 pen", Sounds());
        // The three comics' turns give four fades to black.
        Assert.Equal(4, Regex.Matches(output.ToString(), "ToBlack\\b").Count);
        Assert.Equal(new[] { scene.Comics.Stool1.position, scene.Comics.Stool2.position, scene.Comics.Stool3.position }, comics.Select(c => c.transform.position));
        Assert.True(scene.Game.DoSetButton.IsActive());
    }

    [Fact]
    public void TheSet_FillsTheNotebookWithThreePacks_AndPutsThePlayerOnStageFacingTheAudience()
    {
        // Clicking before the button shows is refused with this message, so it is sent directly
        // instead of through Play.
        Assert.Equal("the set button is not showing", scene.Command("click"));
        Play("wait 45", "click");
        Assert.Equal("ToBlack", scene.Fade.stateName);
        Assert.False(scene.Game.DoSetButton.IsActive());
        Play("wait 1");
        Assert.Equal(new[] { "My landlord said", "I tried yoga once", "A pun walks into a bar" }, Rows().Select(row => row.setupTitle.text));
        Assert.Equal("the rent is to die for|Housing", Rows()[0].punchlineTitle.text + "|" + Rows()[0].topicTitle.text);
        Assert.True(scene.Player.OnStage);
        Assert.Equal(scene.Game.StagePosition, scene.Player.transform.position);
        Assert.Equal(new Vector3(0, 180, 0), CameraAngles);
    }

    [Fact]
    public void OnStageKeys_TurnToTheNotebookZoomingIn_ThenToTheAudienceZoomingOut_EvenMidZoom()
    {
        ToTheSet();
        // Twenty-six seconds lets the turn down to the notebook and the zoom to 35 finish.
        Play("RightArrow", "wait 26");
        Assert.Equal(new Vector3(50, 180, 0), CameraAngles);
        Assert.Equal(35, scene.Camera.m_Lens.FieldOfView);
        Play("W", "wait 26");
        Assert.Equal(new Vector3(0, 180, 0), CameraAngles);
        Assert.Equal(60, scene.Camera.m_Lens.FieldOfView);
        // W is pressed five seconds into a zoom. Within a second the view is back above 55, so it
        // reverses without finishing the zoom in.
        Play("RightArrow", "wait 5", "W", "wait 1");
        Assert.True(scene.Camera.m_Lens.FieldOfView > 55);
        Play("RightArrow", "wait 30");
        Assert.Equal(35, scene.Camera.m_Lens.FieldOfView);
    }

    [Fact]
    public void PickingASetupAPunchlineAndATopic_MakesAJoke_TwoPartsDoNot()
    {
        ToTheSet();
        // A setup and a punchline alone create no joke.
        Play("pick 1 setup", "pick 2 punchline", "wait 1");
        Assert.DoesNotContain("Created Joke", output.ToString());
        Play("D", "pick 3 topic", "wait 1");
        Assert.Contains("Created Joke: attack: 6 - genre: Physical", output.ToString());
        // There is one notebook sound per pick, then a good or bad sound after the joke.
        Assert.Matches("notebook notebook notebook (good|bad)$", Sounds());
        Assert.Equal(new Vector3(0, 180, 0), CameraAngles);
        // Once the joke is made, the camera faces the audience again and every selection is
        // cleared.
        Assert.False(scene.Notebook.HasJoke || scene.Notebook.SelectedSetUp != null || scene.Notebook.SelectedPunchline != null);
    }

    [Fact]
    public void TheCrowd_ShowsItsMeterAndScore_AndDebugResolvesTheTestJoke()
    {
        Assert.Equal("Tough crowd meter : 4", scene.Audience.toughnessText.text);
        // The opening lamps show a score of 5, which is two and a half lamps.
        Assert.Equal(new[] { LightState.Lit, LightState.Lit, LightState.Flicker, LightState.Unlit, LightState.Unlit }, scene.Lamps.Select(lamp => lamp.myState));

        Play("debug", "wait 0.1");
        Assert.Equal(new[] { "6", "-2", "0" }, scene.Groups.Select(group => group.title.text));
        Assert.Equal(7, scene.Audience.myAudience.Score);
        Assert.Equal(new[] { LightState.Lit, LightState.Lit, LightState.Lit, LightState.Flicker, LightState.Unlit }, scene.Lamps.Select(lamp => lamp.myState));
        // Each lamp's material is named after its state. The flickering lamp switches between its
        // Flicker and Unlit materials over the next hundred frames.
        Assert.Equal(new[] { "Lit", "Lit", "Lit", "Unlit" }, new[] { 0, 1, 2, 4 }.Select(i => scene.Lamps[i].GetComponent<MeshRenderer>().material.name));
        var flickering = new HashSet<string>();
        for (int frame = 0; frame < 100; frame++)
        {
            Engine.Step();
            flickering.Add(scene.Lamps[3].GetComponent<MeshRenderer>().material.name);
        }
        Assert.Equal(new[] { "Flicker", "Unlit" }, flickering.OrderBy(name => name));

        // After five seconds every group's title is blank again.
        Play("wait 5");
        Assert.All(scene.Groups, group => Assert.Equal("", group.title.text));
        Play("debug", "debug");
        Assert.Equal(10, scene.Audience.myAudience.Score);
    }

    [Fact]
    public void Sounds_ASixthOverlappingPlayIsDropped_AndAnUnknownNameIsNotFound()
    {
        // Six overlapping plays are made. Only five print, and the sixth gives the warning.
        for (int play = 0; play < 6; play++)
        {
            scene.Audio.PlaySound("good", new Vector3());
        }
        Assert.Equal("good good good good good", Sounds());
        Assert.Contains("Warning: All instances of sound 'good' are already playing.", output.ToString());
        // After just over a second a free instance plays again, making six sounds in all.
        Play("wait 1.1");
        scene.Audio.PlaySound("good", new Vector3());
        Assert.Equal(6, Sounds().Split(' ').Length);
        // The name is not one the AudioManager knows, so only a warning is printed.
        scene.Audio.PlaySound("laugh", new Vector3());
        Assert.Contains("Warning: Sound 'laugh' not found in AudioManager.", output.ToString());
    }
}
