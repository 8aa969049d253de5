/*
 * Holds the joke segments offered to the player and turns the player's picks into jokes.
 * GenerateNotebook copies the setup, punchline and topic of the first three packs into segment
 * triples and hands them to the presenter. Once all three Selected properties are set, Update
 * builds a joke, turns the camera to the audience, plays a randomly chosen sound and clears the
 * picks. GetRandomJoke assembles a joke from the stored triples, preferring unused segments.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Jokes;

public class Notebook : Singleton<Notebook>
{
    private NotebookPresenter _presenter;

    public Setup SelectedSetUp { get; set; }
    public Punchline SelectedPunchline { get; set; }
    public Topic SelectedTopic { get; set; }
    /// <summary>
    /// True only when all three parts are chosen.
    /// </summary>
    public bool HasJoke => SelectedPunchline != null && SelectedSetUp != null && SelectedTopic != null;
    public List<Pack> JokePacks = new();

    private readonly List<(Segment Setup, Segment Punchline, Segment Topic)> jokesSegments = new();

    private void Awake()
    {
        _presenter = GetComponentInChildren<NotebookPresenter>();
    }

    private void Update()
    {
        if (!HasJoke)
            return;

        var joke = Joke.CreateJoke(SelectedPunchline, SelectedSetUp, SelectedTopic);
        
        // Just a debug
        Debug.Log("Created Joke: attack: " + joke.Attack + " - genre: " + joke.Genre);

        GameController.Instance.Player.WatchAudience();
        GameController.Instance.AudioManager.PlaySound(Random.value > 0.5f ? "good" : "bad", transform.position);

        SelectedSetUp = null;
        SelectedPunchline = null;
        SelectedTopic = null;
    }

    public void GenerateNotebook()
    {
        RandomFillNotebook();
        _presenter.DisplayJokes(jokesSegments);
    }

    private void RandomFillNotebook(int amount = 3)
    {
        var jokeCount = 0;
        // TakeWhile stops after three packs, so the first packs in list order are used, not random
        // ones. Fewer packs simply yield fewer triples.
        foreach (var pack in JokePacks.TakeWhile(pack => jokeCount < amount))
        {
            // The triple list is not cleared here, so another call appends further entries.
            jokesSegments.Add(new(new(pack.Setup), new(pack.Punchline), new(pack.Topic)));
            jokeCount++;
        }
    }

    public Joke GetRandomJoke()
    {
        // quick and lazy method....
        bool UseSegment(Segment segment)
        {
            // Random.value rounds to 0 or 1, so an unused segment is taken roughly half the time.
            return Mathf.RoundToInt(Random.value) != 0 && !segment.SegmentUsed;
        }

        Segment setupSegment = null;
        Segment punchlineSegment = null;
        Segment topicSegment = null;

        foreach (var sent in jokesSegments)
        {
            // The else-if chain takes at most one segment per triple and marks it used, so later
            // calls skip it.
            if (setupSegment == null && UseSegment(sent.Setup))
            {
                setupSegment = sent.Setup;
                setupSegment.SegmentUsed = true;
            }
            else if (punchlineSegment == null && UseSegment(sent.Punchline))
            {
                punchlineSegment = sent.Punchline;
                punchlineSegment.SegmentUsed = true;
            }
            else if (topicSegment == null && UseSegment(sent.Topic))
            {
                topicSegment = sent.Topic;
                topicSegment.SegmentUsed = true;
            }

            // Any part still missing at the last triple is taken from that triple even if it is
            // already used. For example, if nothing was picked earlier, all three parts come from
            // the last triple.
            if (sent == jokesSegments.Last())
            {
                if (setupSegment == null || punchlineSegment == null || topicSegment == null)
                {
                    setupSegment ??= sent.Setup;
                    punchlineSegment ??= sent.Punchline;
                    topicSegment ??= sent.Topic;
                }
            }
        }

        // With no triples, all three segments stay null and this line throws.
        return Joke.CreateJoke((Punchline)punchlineSegment.JokeSegment, (Setup)setupSegment.JokeSegment, (Topic)topicSegment.JokeSegment);
    }

    public bool CanMakeJoke()
    {
        return true;
    }
}
