/*
 * Shows a setup, punchline and topic as three 3D text labels and makes each one clickable. SetData
 * stores the parts, and UpdateThePresenter must come after it. UpdateThePresenter writes the part
 * names and gives each label's JokePartClicker the part and its runtime type.
 */
using Jokes;
using TMPro;
using UnityEngine;

public class JokePackPresenter : MonoBehaviour
{
    private Setup Setup { get; set; }
    private Punchline Punchline { get; set; }
    private Topic Topic { get; set; }

    public TextMeshPro setupTitle;
    public TextMeshPro punchlineTitle;
    public TextMeshPro topicTitle;

    public void SetData(Setup setup, Punchline punchline, Topic topic)
    {
        Setup = setup;
        Punchline = punchline;
        Topic = topic;
    }

    public void UpdateThePresenter()
    {
        setupTitle.text = Setup.name;
        punchlineTitle.text = Punchline.name;
        topicTitle.text = Topic.name;
        
        // Each label object needs a JokePartClicker component, or these lines throw.
        setupTitle.GetComponent<JokePartClicker>().JokePart = Setup;
        punchlineTitle.GetComponent<JokePartClicker>().JokePart = Punchline;
        topicTitle.GetComponent<JokePartClicker>().JokePart = Topic;
        
        setupTitle.GetComponent<JokePartClicker>().typeOfPart = Setup.GetType();
        punchlineTitle.GetComponent<JokePartClicker>().typeOfPart = Punchline.GetType();
        topicTitle.GetComponent<JokePartClicker>().typeOfPart = Topic.GetType();
    }

}
