/*
 * Builds an audience Group from inspector settings. Awake turns the eleven per-genre integer
 * fields into a genre-to-float receptiveness map and lists the child objects as members. It passes
 * both, with the title text, to a new Group, and MakeNumber shows a value over the group for five
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using Audience;
using Jokes;
using TMPro;
using UnityEngine;

public class GroupBehaviour : MonoBehaviour
{
    public Group myGroup;
    Dictionary<Genre, float> Dico;
    public int Dark;
    public int Slapstick;
    public int Wordplay;
    public int Satire;
    public int Parody;
    public int Absurd;
    public int Sarcasm;
    public int Innuendo;
    public int Physical;
    public int Improv;
    public int Niche;

    public TMP_Text title;
    /// <summary>
    /// Runs in Awake rather than Start, so myGroup is ready when AudienceBehaviour.Start collects
    /// it.
    /// </summary>
    void Awake()
    {
        Dico = new Dictionary<Genre, float>();
        fillDico(Dico);
        myGroup = new Audience.Group(transform.childCount, getChildren(),Dico,title);
        title.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Uses Add, so calling this twice on the same dictionary throws; Awake calls it once on a
    /// fresh one.
    /// </summary>
    void fillDico(Dictionary<Genre, float> Dico)
    {
        Dico.Add(Genre.Dark,Dark);
        Dico.Add(Genre.Slapstick,Slapstick);
        Dico.Add(Genre.Wordplay,Wordplay);
        Dico.Add(Genre.Satire,Satire);
        Dico.Add(Genre.Parody,Parody);
        Dico.Add(Genre.Absurd,Absurd);
        Dico.Add(Genre.Sarcasm,Sarcasm);
        Dico.Add(Genre.Innuendo,Innuendo);
        Dico.Add(Genre.Physical,Physical);
        Dico.Add(Genre.Improv,Improv);
        Dico.Add(Genre.Niche,Niche);
        
    }

    List<GameObject> getChildren()
    {
        List<GameObject> ToReturn = new List<GameObject>();
        foreach (Transform t in transform)
        {
            ToReturn.Add(t.gameObject);
        }
        return ToReturn;
    }

    public void MakeNumber(float i)
    {
        StartCoroutine(MakeNumberAppear(i));
    }

    private IEnumerator MakeNumberAppear(float i)
    {
        // Writes through myGroup.title, the same text object passed to the Group in Awake.
        myGroup.title.text = i.ToString();
        yield return new WaitForSeconds(5);
        myGroup.title.text = "";
    }
}
