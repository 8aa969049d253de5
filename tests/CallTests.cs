/*
 * Calls public members of the loaded scene directly and checks what they change. Each test starts
 * from a newly loaded scene. Time passes only through SceneTest.Play, so each assertion shows the
 * state before or after a timed step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Jokes;
using UnityEngine;
using Xunit;

/// <summary>
/// Public members that nothing in the game calls yet, called on the example's scene.
/// </summary>
public class CallTests : SceneTest
{
    [Fact]
    public void ChangeLights_ChangesTheFirstBulbs()
    {
        // Three bulbs exist. Only the first two are switched off, so the third keeps its enabled
        // state.
        scene.MoodLights.ChangeLights(2, false);
        Assert.Equal(new[] { false, false, true }, scene.Bulbs.Select(bulb => bulb.enabled));
    }

    [Fact]
    public void MovePlayerToBar_AndGoToBarAndViewStage_BringThePlayerBackToTheBar()
    {
        // The player must already be on stage, or the OnStage check before the wait would prove
        // nothing.
        ToTheSet();
        // Starting the coroutine runs it to its first pause. The fade has begun, but the move
        // itself waits out that second.
        scene.Game.StartCoroutine(scene.Game.MovePlayerToBar());
        Assert.Equal("ToBlack", scene.Fade.stateName);
        Assert.True(scene.Player.OnStage);
        Play("wait 1");
        Assert.Equal("ToTransparent", scene.Fade.stateName);
        Assert.False(scene.Player.OnStage);
        // After the fade the camera yaw is back at 30, the same view the scene opens on.
        Assert.Equal(scene.Game.BarPosition, scene.Player.transform.position);
        Assert.Equal(new Vector3(0, 30, 0), CameraAngles);

        scene.Game.StartCoroutine(scene.Game.MovePlayerToStage());
        Play("wait 1");
        // GoToBarAndViewStage is started without StartCoroutine. After a second it leaves the
        // player in the same state as the coroutine did.
        scene.Game.GoToBarAndViewStage();
        Play("wait 1");
        Assert.False(scene.Player.OnStage);
        Assert.Equal(scene.Game.BarPosition, scene.Player.transform.position);
        Assert.Equal(new Vector3(0, 30, 0), CameraAngles);
    }

    [Fact]
    public void ToBar_SeatsTheComicsOnTheirStools()
    {
        // Three seconds are enough for the safe comic to reach the stage before it is sent back.
        Play("wait 3");
        Assert.Equal(scene.Comics.StagePosition.position, scene.Comics.safeComic.transform.position);
        scene.Comics.ToBar();
        Comic[] comics = { scene.Comics.safeComic, scene.Comics.darkComic, scene.Comics.cheesyComic };
        Assert.Equal(new[] { scene.Comics.Stool1.position, scene.Comics.Stool2.position, scene.Comics.Stool3.position }, comics.Select(comic => comic.transform.position));
        // Each comic is turned to a yaw of 270 as well as moved.
        Assert.All(comics, comic => Assert.Equal(new Vector3(0, 270, 0), comic.transform.rotation.eulerAngles));
    }

    [Fact]
    public void GetRandomJoke_MakesAJokeFromTheNotebooksParts_MarkingThoseTakenUsed()
    {
        ToTheSet();
        Joke joke = scene.Notebook.GetRandomJoke();
        // The rows are read from a private field, because Notebook exposes none. The tuple type
        // must match the field's declared type, or the cast throws.
        var rows = (List<(Segment Setup, Segment Punchline, Segment Topic)>)typeof(Notebook)
            .GetField("jokesSegments", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(scene.Notebook);
        // A part that no row gave up is taken from the last row without being marked.
        float Taken(Func<(Segment Setup, Segment Punchline, Segment Topic), Segment> part) =>
            (rows.Select(part).SingleOrDefault(segment => segment.SegmentUsed) ?? part(rows.Last())).JokeSegment.Attack;
        Assert.Contains(rows, row => row.Setup.SegmentUsed || row.Punchline.SegmentUsed || row.Topic.SegmentUsed);
        // SingleOrDefault also makes the test fail if two rows had the same part marked used.
        Assert.Equal(Taken(row => row.Setup) + Taken(row => row.Punchline) + Taken(row => row.Topic), joke.Attack);
    }

    [Fact]
    public void MakeNumber_ShowsTheNumberOnTheGroupsTitle_ForFiveSeconds()
    {
        scene.Groups[0].MakeNumber(3);
        Assert.Equal("3", scene.Groups[0].title.text);
        // The extra tenth of a second lets the five-second title timer run out.
        Play("wait 5.1");
        Assert.Equal("", scene.Groups[0].title.text);
    }
}
