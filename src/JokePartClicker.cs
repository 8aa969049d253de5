using System;
using UnityEngine;
using UnityEngine.EventSystems;


/// <summary>
/// Makes a 3D text label clickable: a click plays a sound and stores JokePart in the Notebook slot
/// that matches typeOfPart.
/// </summary>
public class JokePartClicker : MonoBehaviour, IPointerClickHandler
{
    public Type typeOfPart;
    public Jokes.JokeSegment JokePart;

    BoxCollider c;

    void Update()
    {
        // Copies the current text mesh into the collider each frame, so clicks hit the label's
        // actual shape.
        GetComponent<MeshCollider>().sharedMesh = GetComponent<TMPro.TextMeshPro>().mesh;
     
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        GameController.Instance.AudioManager.PlaySound("notebook", this.transform.position);
        Debug.Log("SELECTED: - " + JokePart.name + " - ");
        // Types are compared exactly, so a type derived from Setup, Punchline or Topic selects
        // nothing.
        if (typeof(Jokes.Setup) == typeOfPart)
        {
            Notebook.Instance.SelectedSetUp = JokePart as Jokes.Setup;
            return;
        }
        else if (typeOfPart == typeof(Jokes.Punchline))
        {
            Notebook.Instance.SelectedPunchline = JokePart as Jokes.Punchline;
            return;
        }
        else if (typeOfPart == typeof(Jokes.Topic))
        {
            Notebook.Instance.SelectedTopic = JokePart as Jokes.Topic;
            return;
        }
    }
}
