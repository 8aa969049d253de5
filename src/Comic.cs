/*
 * Tells a joke from a randomly chosen pack and animates the comic while it plays. TellJoke returns
 * the pack and joke at once, while JokeDisplay runs three sound-and-hop phases of 2.9 seconds
 * each. About 8.7 seconds later, JokeDisplay hands control to ComicManager.ComicIsDone.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Jokes;
using UnityEngine;

public class Comic : MonoBehaviour
{
    public List<Pack> packs = new List<Pack>();

    private Pack GetRandomPack()
    {
        return packs.GetRandom();
    }

    private IEnumerator JokeDisplay(OnJokeDone OnDone)
    {
        GameController.Instance.AudioManager.PlaySound("joke1", transform.position);
        // Each hop tween lasts as long as the wait after it, so the next phase starts when the
        // jumps end.
        transform.DOJump(transform.position, 0.25f, 3, 2.9f);
        yield return new WaitForSeconds(2.9f);
        GameController.Instance.AudioManager.PlaySound("joke2", transform.position);
        transform.DOJump(transform.position, 0.3f, 4, 2.9f);
        yield return new WaitForSeconds(2.9f);
        GameController.Instance.AudioManager.PlaySound("joke3", transform.position);
        transform.DOJump(transform.position, 0.2f, 2, 2.9f);
        yield return new WaitForSeconds(2.9f);
        OnDone();
    }

    private delegate void OnJokeDone();
    public (Pack,Joke) TellJoke()
    {
        Pack pack = GetRandomPack();
        Joke joke = pack.GetJoke();
        StartCoroutine(JokeDisplay(() =>
        {
            StartCoroutine(GameController.Instance.ComicManager.ComicIsDone());
        }));
        return (pack, joke);
    }
}
