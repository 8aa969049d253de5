using System.Collections.Generic;
using UnityEngine;
using Jokes;

public class NotebookPresenter : MonoBehaviour
{
    public JokePackPresenter PresenterPrefab;
    public Transform listParent;

    /// <summary>
    /// One presenter is created per entry and nothing is cleared first, so repeat calls add more
    /// rows.
    /// </summary>
    public void DisplayJokes(List<(Segment Segment1, Segment Segment2, Segment Segment3)> segments)
    {
        foreach (var s in segments)
        {
            var presenter = Instantiate(PresenterPrefab, listParent);
            // The tuple order must be setup, punchline, topic, matching the casts.
            presenter.SetData((Setup)s.Segment1.JokeSegment, (Punchline)s.Segment2.JokeSegment, (Topic)s.Segment3.JokeSegment);
            presenter.UpdateThePresenter();
        }
    }
}
