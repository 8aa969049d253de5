/*
 * Creates one prefab entry under listParent for each segment triple, casting each segment to its
 * setup, punchline or topic type before passing it on.
 */
using System.Collections.Generic;
using UnityEngine;
using Jokes;

public class NotebookPresenter : MonoBehaviour
{
    public JokePackPresenter PresenterPrefab;
    public Transform listParent;

    public void DisplayJokes(List<(Segment Setup, Segment Punchline, Segment Topic)> segments)
    {
        foreach (var s in segments)
        {
            var presenter = Instantiate(PresenterPrefab, listParent);
            presenter.SetData((Setup)s.Setup.JokeSegment, (Punchline)s.Punchline.JokeSegment, (Topic)s.Topic.JokeSegment);
            presenter.UpdateThePresenter();
        }
    }
}
