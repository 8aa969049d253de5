/*
 * Runs one rotation of the three comics in the order safe, dark, cheesy. While rotation is on and
 * no comic is performing, Update starts NextComic. That coroutine fades to black, puts the indexed
 * comic on stage and the others on stools, fades back and calls TellJoke. ComicIsPerforming stays
 * true until the ComicIsDone coroutine is run, which lets Update start the next comic. After the
 * third comic, FinishRotation returns everyone to the stools and toggles the DoSet button through
 * GameController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ComicManager : MonoBehaviour
{
    [Header("Positions")]
    public Transform StagePosition;

    [Space]
    public Transform Stool1;
    public Transform Stool2;
    public Transform Stool3;

    [Header("Rotations")]
    public Quaternion OnStage;
    public Quaternion OnStool;

    [Header("Comics")]
    public Comic safeComic;
    public Comic darkComic;
    public Comic cheesyComic;
    int comicIndex;

    private List<Jokes.Pack> roundPacks = new();
    Jokes.Joke activeJoke;

    bool DoComicRotation { get; set; }
    bool ComicIsPerforming { get; set; }

    void Start()
    {
        StartComicRotation();
    }

    void Update()
    {
        if (!DoComicRotation)
            return;

        if (ComicIsPerforming)
            return;

        // FinishRotation clears DoComicRotation before its first yield, so this branch starts that
        // coroutine only once.
        if (comicIndex >= 3)
        {
            StartCoroutine(FinishRotation());
            return;
        }

        StartCoroutine(NextComic());
        ComicIsPerforming = true;
    }

    Comic GetComicByIndex(int index)
    {
        // Any index outside 0 to 2 falls back to the safe comic.
        return index switch
        {
            0 => safeComic,
            1 => darkComic,
            2 => cheesyComic,
            _ => safeComic,
        };
    }

    public IEnumerator ComicIsDone()
    {
        ComicIsPerforming = false;
        yield break;
    }

    IEnumerator NextComic()
    {
        ToBlackFade.Instance.ToBlack();

        // The pen sound plays between comics but not before the first one.
        if (comicIndex != 0)
        {
            GameController.Instance.AudioManager.PlaySound("pen", transform.position);
        }

        // The swap happens 2.1 seconds after ToBlack is triggered, and the joke starts 2.1 seconds
        // after ToTransparent.
        yield return new WaitForSeconds(2.1f);

        ToStage(GetComicByIndex(comicIndex));

        var comic = GetComicByIndex(comicIndex);
        activeJoke = null;
        // Advanced here, so a value of 3 on a later Update ends the rotation.
        comicIndex++;

        ToBlackFade.Instance.ToTransparent();

        yield return new WaitForSeconds(2.1f);
        comic.TellJoke();
    }

    void ToStage(Component comic)
    {
        // Every comic goes back to its stool first, so the previous performer leaves the stage
        // before the chosen comic takes it.
        safeComic.transform.SetPositionAndRotation(Stool1.position, OnStool);
        darkComic.transform.SetPositionAndRotation(Stool2.position, OnStool);
        cheesyComic.transform.SetPositionAndRotation(Stool3.position, OnStool);

        comic.transform.SetPositionAndRotation(StagePosition.position, OnStage);
    }

    public void ToBar()
    {
        safeComic.transform.SetPositionAndRotation(Stool1.position, OnStool);
        darkComic.transform.SetPositionAndRotation(Stool2.position, OnStool);
        cheesyComic.transform.SetPositionAndRotation(Stool3.position, OnStool);
    }

    IEnumerator FinishRotation()
    {
        DoComicRotation = false;

        // Reset before the fade, so any later rotation begins again from the safe comic.
        comicIndex = 0;
        activeJoke = null;

        ToBlackFade.Instance.ToBlack();

        yield return new WaitForSeconds(2.1f);

        GameController.Instance.AudioManager.PlaySound("pen", transform.position);

        safeComic.transform.SetPositionAndRotation(Stool1.position, OnStool);
        darkComic.transform.SetPositionAndRotation(Stool2.position, OnStool);
        cheesyComic.transform.SetPositionAndRotation(Stool3.position, OnStool);

        GameController.Instance.ToggleDoSetUI();

        ToBlackFade.Instance.ToTransparent();

        yield return new WaitForSeconds(2.1f);
    }

    void StartComicRotation()
    {
        // Ignored while a rotation is already running.
        if (DoComicRotation)
            return;

        DoComicRotation = true;
        ComicIsPerforming = false;
    }
}
