/*
 * Scores a joke against an audience built from the scene. Start gathers a Group from each child's
 * GroupBehaviour and a LightBehaviour from each child of Lamps into an Audience, and Update
 * refreshes that audience's lamps every frame. resolve compares the joke's Attack with toughness
 * minus the summed receptiveness, then moves the audience Score by two within 0 to 10.
 */
using System.Collections;
using System.Collections.Generic;
using Audience;
using Jokes;
using TMPro;
using UnityEngine;

public class AudienceBehaviour : MonoBehaviour
{
    public Audience.Audience myAudience;
    public int FullScore;
    public int toughness;
    public GameObject Lamps;
    public int Score;
    public bool debug;
    private Joke joke;

    public TMP_Text toughnessText;
    public TMP_Text AttackText;

    void Start()
    {
        // Relies on each GroupBehaviour having built its Group in Awake, which runs before this
        // Start.
        myAudience = new Audience.Audience(getGroups(), FullScore, toughness, getLamps(Lamps),toughnessText,AttackText);
        myAudience.changeLamps();
        joke = new Joke(Genre.Dark, 2);
        joke = new Joke(Genre.Dark, 1);
        print(joke.Genre);
    }

    // Update is called once per frame
    void Update()
    {
        myAudience.changeLamps();
        // Ticking debug in the inspector resolves the stored joke once, then clears the flag.
        if (debug)
        {
            resolve(joke);
            debug = false;
        }
    }
    List<Group> getGroups()
    {
        List<Group> ToReturn = new List<Group>();
        // Child order sets the group index that computeReceptiveness pairs with Weights[i], and
        // every direct child needs a GroupBehaviour.
        foreach (Transform t in transform)
        {
            ToReturn.Add(t.gameObject.GetComponent<GroupBehaviour>().myGroup);
        }

        return ToReturn;
    }

    List<LightBehaviour> getLamps(GameObject obj)
    {
        List<LightBehaviour> ToReturn = new List<LightBehaviour>();
        foreach (Transform t in obj.transform)
        {
            ToReturn.Add(t.GetComponent<LightBehaviour>());
        }

        return ToReturn;
    }
    

    public float computeReceptiveness(Joke KillerJoke)
    {
        Genre Jokegenre = KillerJoke.Genre;
        float tempSum = 0;
        for (int i = 0; i < myAudience.Groups.Count; i++)
        {
            float temp = myAudience.Groups[i].receptiveness[Jokegenre] * myAudience.Groups[i].number * myAudience.Weights[i];
            tempSum += temp;
            StartCoroutine(MakeNumberAppear(myAudience.Groups[i],temp));
        }

        return tempSum;
    }

    public void resolve(Joke KillerJoke)
    {
        float receptiveness = computeReceptiveness(KillerJoke);
        // For example, toughness 10 and receptiveness 6 give 4, so Attack 5 raises Score from 9 to
        // 11, which is clamped to 10.
        float score = myAudience.toughness - receptiveness;
        if (KillerJoke.Attack > score)
        {
            myAudience.Score += 2;
            myAudience.Score = Mathf.Min(myAudience.Score, 10);
        }
        else
        {
            myAudience.Score -= 2;
            myAudience.Score = Mathf.Max(myAudience.Score, 0);
        }
    }

    private IEnumerator MakeNumberAppear(Group group, float i)
    {
        group.title.text = i.ToString();
        yield return new WaitForSeconds(5);
        group.title.text = "";
    }
}
